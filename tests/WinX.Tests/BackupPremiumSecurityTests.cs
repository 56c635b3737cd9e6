using System;
using System.IO;
using System.Linq;
using Android;
using Android.App;
using Android.BillingClient.Api;
using Com.TalmeRex.Launcher.WinX;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using Xunit;

namespace WinX.Tests
{
    /// <summary>Backup, restore and reset (J101–J103), premium purchases (J104–J106), the device lock and secure folders (J107–J108), device admin (J109–J110).</summary>
    public class BackupPremiumSecurityTests
    {
        private const string Subscription = "com.talmerex.launcher.winx.subscription.annual.professional";
        private const string Lifetime = BillingService.LIFELONG_MEMBERSHIP_SKU;
        private const string Donation = BillingService.DONATION_SKU;
        private const int ConfirmCredential = 1300;
        private const int AddDeviceAdmin = 500;

        private static MainActivity App => MainActivity.MainActivityInstance;

        private static LauncherSettings Settings => App.LauncherSettings;

        private static string BackupFolder(Device device) => Path.Combine(device.StorageRoot, "Documents", "WinXSettingsBackup");

        /// <summary>Opens the start menu unless it is open already.</summary>
        private static void OpenStart(Device device)
        {
            if (device.Find("ribbonPersonalize") == null)
            {
                device.Tap("startButtonIcon");
            }
        }

        private static void OpenPage(Device device, string page)
        {
            OpenStart(device);
            device.Tap("ribbonPersonalize");
            device.Tap(page);
        }

        private static string[] DesktopLabels(Device device) => device.Ui(() => App.AppService.GetDesktopApps().Select(a => a.Label).ToArray());

        private static string[] TileLabels(Device device) => device.Ui(() => App.AppService.GetTiledApps().Select(a => a.Label).ToArray());

        /// <summary>The store sells the three products; a test's own purchases are taken back afterwards.</summary>
        private sealed class Store : IDisposable
        {
            public Store()
            {
                PlayStoreCatalog.AddProduct(Subscription, "subs", "Professional, one year (WinX)", "A year of premium", "4.99");
                PlayStoreCatalog.AddProduct(Lifetime, "inapp", "Professional for life (WinX)", "Premium for good", "14.99");
                PlayStoreCatalog.AddProduct(Donation, "inapp", "Donation (WinX)", "Thank you", "1.99");
            }

            public void Dispose()
            {
                PlayStoreTestPurchases.Clear();
                PlayStoreCatalog.Clear();
            }
        }

        /// <summary>Opens the payment dialog from the start ribbon and waits until it lists the products.</summary>
        private static void OpenPayment(Device device)
        {
            OpenStart(device);
            device.Tap("ribbonPayment");
            Assert.True(device.WaitUntil(() => device.Find("Professional, one year") != null));
        }

        #region Backup, restore, reset

        [Fact]
        public void J101_BackupWritesTheSixFilesIntoTheDocumentsFolder()
        {
            var device = Launcher.Start();
            Directory.CreateDirectory(BackupFolder(device));
            File.WriteAllText(Path.Combine(BackupFolder(device), "old.bk"), "{}");

            OpenPage(device, "Launcher");
            device.Tap("backupLauncherSettingsButton");

            var files = Directory.GetFiles(BackupFolder(device)).Select(Path.GetFileName).OrderBy(f => f);
            Assert.Equal(new[] { "01288047.bk", "40E91F64.bk", "7F8AD13D.bk", "84DAEB41.bk", "CB56C9B7.bk", "D6ABF106.bk" }, files);
            Assert.Contains("\"This PC\"", File.ReadAllText(Path.Combine(BackupFolder(device), "7F8AD13D.bk")));
            Assert.Contains("\"transparency\":3", File.ReadAllText(Path.Combine(BackupFolder(device), "D6ABF106.bk")));
            Assert.Contains("Settings saved to Local disk (C:)/Documents/WinXSettingsBackup.", device.Toasts);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void BackupOnAndroid10AsksForTheStoragePermissionFirst()
        {
            var state = Launcher.State();
            state.SdkInt = 29;
            var device = Launcher.Start(state);
            OpenPage(device, "Launcher");

            device.Tap("backupLauncherSettingsButton");
            Assert.Contains(device.Log, l => l.StartsWith("permissions requested android.permission.WRITE_EXTERNAL_STORAGE"));
            Assert.False(Directory.Exists(BackupFolder(device)));

            device.Tap("backupLauncherSettingsButton");
            Assert.Equal(6, Directory.GetFiles(BackupFolder(device)).Length);
        }

        [Fact]
        public void J102_RestoreBringsBackTheBackedUpDesktopTilesAndSettings()
        {
            var device = Launcher.Start();
            device.LongTap("desktopPager");
            device.Tap("New folder");
            device.Tap("startButtonIcon");
            device.LongTap("Mail");
            device.Tap("Pin to Start");
            OpenPage(device, "Colors");
            device.Slide("transparencyBar", 40);
            device.Tap("Launcher");
            device.Tap("backupLauncherSettingsButton");
            device.Tap("resetLauncherSettingsButton");
            device.Tap("okay_button");
            Assert.DoesNotContain("New folder", DesktopLabels(device));
            Assert.Empty(TileLabels(device));

            OpenPage(device, "Launcher");
            device.Tap("restoreLauncherSettingsButton");
            Assert.Contains("\"Settings will be restored from the last backup. Continue?\"", device.Screen());
            device.Tap("okay_button");

            Assert.Equal(2, device.Log.Count(l => l == "activity recreated"));
            Assert.Contains("New folder", DesktopLabels(device));
            Assert.Contains("\"New folder\"", device.Screen());
            Assert.Equal(new[] { "Mail" }, TileLabels(device));
            Assert.Equal(40, device.Ui(() => Settings.TransparencyPercentage));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void ASubscriberBacksUpToOneDriveAndRestoresFromIt()
        {
            using var store = new Store();
            using var web = Stand.In.Web.WebServer.Start(Directory.CreateTempSubdirectory("winx-web").FullName);
            try
            {
                PlayStoreTestPurchases.Add(Subscription, "subs");
                var device = Launcher.Start();
                Assert.True(device.WaitUntil(() => Settings.HasUserPaid));
                OpenPage(device, "Launcher");
                device.Tap("Use OneDrive for backup and restore");
                Assert.True(device.Ui(() => Settings.UseOneDriveForBackup));

                device.Tap("backupLauncherSettingsButton");
                Assert.True(device.WaitUntil(() => device.Toasts.Any(t => t.StartsWith("Settings saved"))));
                string cloud = Path.Combine(web.Folder, "onedrive", "WinXSettingsBackup");
                Assert.Equal(6, Directory.GetFiles(cloud, "*.bk").Length);
                File.WriteAllText(Path.Combine(cloud, "D6ABF106.bk"), File.ReadAllText(Path.Combine(cloud, "D6ABF106.bk")).Replace("\"transparency\":3", "\"transparency\":60"));

                device.Tap("restoreLauncherSettingsButton");
                device.Tap("okay_button");
                Assert.True(device.WaitUntil(() => Settings.TransparencyPercentage == 60));
                Assert.Empty(device.Crashes);
            }
            finally
            {
                Microsoft.Identity.Client.MsalLocalAccounts.Clear();
            }
        }

        [Fact]
        public void RestoreWithoutABackupSaysTheFolderIsMissingAndChangesNothing()
        {
            var device = Launcher.Start();
            OpenPage(device, "Launcher");
            device.Tap("restoreLauncherSettingsButton");
            device.Tap("okay_button");

            Assert.Contains("Backup folder Local disk (C:)/Documents/WinXSettingsBackup was not found.", device.Toasts);
            Assert.DoesNotContain("activity recreated", device.Log);
        }

        [Fact]
        public void RestoreSkipsAFileItCannotReadAndAppliesTheOthers()
        {
            var device = Launcher.Start();
            OpenPage(device, "Launcher");
            device.Tap("backupLauncherSettingsButton");
            File.WriteAllText(Path.Combine(BackupFolder(device), "7F8AD13D.bk"), "not json");
            File.WriteAllText(Path.Combine(BackupFolder(device), "D6ABF106.bk"), File.ReadAllText(Path.Combine(BackupFolder(device), "D6ABF106.bk")).Replace("\"transparency\":3", "\"transparency\":55"));

            device.Tap("restoreLauncherSettingsButton");
            device.Tap("okay_button");

            Assert.Equal(55, device.Ui(() => Settings.TransparencyPercentage));
            Assert.Contains("This PC", DesktopLabels(device));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void J103_ResetGoesBackToTheDefaultLayoutAndKeepsTheDeviceId()
        {
            var device = Launcher.Start();
            string id = device.Ui(() => App.LocalStorageService.GetDeviceIdentifer());
            device.LongTap("desktopPager");
            device.Tap("New folder");
            OpenPage(device, "Colors");
            device.Slide("transparencyBar", 40);
            device.Tap("Launcher");

            device.Tap("resetLauncherSettingsButton");
            Assert.Contains("\"All launcher settings will be reset to their defaults. Continue?\"", device.Screen());
            device.Tap("cancel_button");
            Assert.Contains("New folder", DesktopLabels(device));

            device.Tap("resetLauncherSettingsButton");
            device.Tap("okay_button");
            Assert.DoesNotContain("New folder", DesktopLabels(device));
            Assert.Contains("Welcome", DesktopLabels(device));
            Assert.DoesNotContain("\"New folder\"", device.Screen());
            Assert.Equal(3, device.Ui(() => Settings.TransparencyPercentage));
            Assert.Equal(id, device.Ui(() => App.LocalStorageService.GetDeviceIdentifer()));
        }

        #endregion

        #region Premium

        [Fact]
        public void J104_ABuyTheStoreDoesNotCompleteEndsAsCancelledAndLeavesTheUserUnpaid()
        {
            using var store = new Store();
            var device = Launcher.Start();
            OpenPayment(device);
            string dialog = device.Screen();
            Assert.Contains("RadioButton \"Professional for life  (14.99)\"", dialog);
            Assert.DoesNotContain("Donation", dialog);
            Assert.Contains("IconizedButton #okButton [disabled]", dialog);

            device.Tap("Professional, one year");
            device.Tap("okButton");

            Assert.Contains("Purchase cancelled.", device.Toasts);
            Assert.False(device.Ui(() => Settings.HasUserPaid));
            Assert.DoesNotContain("paymentPage", device.Screen());
        }

        [Fact]
        public void APurchaseCompletedInTheStoreIsAcknowledgedAndMakesTheUserPaid()
        {
            using var store = new Store();
            var device = Launcher.Start();
            OpenPayment(device);
            device.Tap("Professional for life");
            PlayStoreTestPurchases.Add(Lifetime, "inapp");
            device.Tap("okButton");

            Assert.True(device.WaitUntil(() => Settings.HasUserPaid));
            Assert.Contains("Thank you for your purchase!", device.Toasts);
            Assert.True(PlayStoreTestPurchases.Get(Lifetime).IsAcknowledged);
        }

        [Fact]
        public void PaymentDialogListsOwnedItemsDisabledOffersTheDonationAndLinksToTheStore()
        {
            using var store = new Store();
            PlayStoreTestPurchases.Add(Lifetime, "inapp", acknowledged: true);
            var device = Launcher.Start();
            OpenPayment(device);

            string dialog = device.Screen();
            Assert.Contains("RadioButton \"Professional for life  (14.99)\" [disabled]", dialog);
            Assert.Contains("RadioButton \"Professional, one year  (4.99)\" [disabled]", dialog);
            Assert.Contains("RadioButton \"Donation  (1.99)\"", dialog);
            Assert.DoesNotContain("RadioButton \"Donation  (1.99)\" [disabled]", dialog);

            device.Tap("manageSubscriptionsButton");
            Assert.Contains("https://play.google.com/store/account/subscriptions", device.OpenedUrls);
            device.Home();
            OpenPayment(device);
            device.Tap("whyWindowsXSupportButton");
            Assert.Contains("PersonalizePremiumSettings", device.Screen());
        }

        [Fact]
        public void J105_PaidStatusFollowsTheStoreAndLosingItTurnsThePremiumFeaturesOff()
        {
            using var store = new Store();
            PlayStoreTestPurchases.Add(Subscription, "subs");
            var device = Launcher.Start();
            Assert.True(device.WaitUntil(() => Settings.HasUserPaid));
            Assert.True(PlayStoreTestPurchases.Get(Subscription).IsAcknowledged);

            OpenPage(device, "Premium");
            device.Tap("Super dark mode");
            device.Tap("radioWin10ModernStyle");
            device.Tap("colorSchemeRadioLightMode");
            device.Tap("cancel_button");
            Assert.True(device.Ui(() => Settings.SuperDarkMode));

            PlayStoreTestPurchases.Clear();
            OpenPayment(device);

            Assert.False(device.Ui(() => Settings.HasUserPaid));
            Assert.False(device.Ui(() => Settings.SuperDarkMode));
            Assert.Equal(LauncherStyle.Win10Legacy, device.Ui(() => Settings.LauncherStyle));
            Assert.Equal(ColorScheme.Dark, device.Ui(() => Settings.ColorScheme));
        }

        [Fact]
        public void PaidStatusStaysAsItWasWhenTheStoreListsNoProducts()
        {
            PlayStoreTestPurchases.Add(Subscription, "subs", acknowledged: true);
            try
            {
                var device = Launcher.Start();
                device.Tap("startButtonIcon");
                device.Tap("ribbonPayment");
                Assert.True(device.WaitUntil(() => device.Find("No products found.") != null));
                Assert.False(device.Ui(() => Settings.HasUserPaid));
            }
            finally
            {
                PlayStoreTestPurchases.Clear();
            }
        }

        [Fact]
        public void ADonationCountsAsPaidAndIsConsumedOnceAWeekOld()
        {
            using var store = new Store();
            PlayStoreTestPurchases.Add(Donation, "inapp", DateTime.UtcNow.AddDays(-2), acknowledged: true);
            var device = Launcher.Start();
            OpenPayment(device);
            Assert.True(device.Ui(() => Settings.HasUserPaid));
            Assert.NotNull(PlayStoreTestPurchases.Get(Donation));
            device.Tap("cancelButton");

            PlayStoreTestPurchases.Clear();
            PlayStoreTestPurchases.Add(Donation, "inapp", DateTime.UtcNow.AddDays(-8), acknowledged: true);
            OpenPayment(device);
            Assert.True(device.WaitUntil(() => PlayStoreTestPurchases.Get(Donation) == null));
        }

        [Fact]
        public void J106_PremiumTogglesSnapBackForAFreeUserAndOfferTheSubscription()
        {
            using var store = new Store();
            var device = Launcher.Start();
            OpenPage(device, "Premium");

            device.Tap("Super dark mode");
            Assert.Contains("\"This feature needs a subscription. Subscribe now?\"", device.Screen());
            device.Tap("cancel_button");
            device.Tap("radioWin10ModernStyle");
            device.Tap("cancel_button");
            device.Tap("colorSchemeRadioLightMode");
            device.Tap("cancel_button");
            device.Tap("Use OneDrive for backup and restore");
            device.Tap("okay_button");

            string screen = device.Screen();
            Assert.Contains("paymentPage", screen);
            Assert.Contains("SwitchCompat #switchView \"Super dark mode\"\n", screen.Replace("\r", ""));
            Assert.Contains("RadioButton #radioWin10LegacyStyle \"Windows 10 legacy style (square corners)\" [checked]", screen);
            Assert.Contains("RadioButton #colorSchemeRadioDarkMode \"Dark mode\" [checked]", screen);
            Assert.False(device.Ui(() => Settings.SuperDarkMode || Settings.UseOneDriveForBackup));
            Assert.Equal(LauncherStyle.Win10Legacy, device.Ui(() => Settings.LauncherStyle));
            Assert.Equal(ColorScheme.Dark, device.Ui(() => Settings.ColorScheme));
        }

        [Fact]
        public void PremiumTogglesAreSavedForASubscriber()
        {
            using var store = new Store();
            PlayStoreTestPurchases.Add(Subscription, "subs", acknowledged: true);
            var device = Launcher.Start();
            OpenPayment(device);
            device.Tap("cancelButton");
            OpenPage(device, "Premium");

            device.Tap("Super dark mode");
            device.Tap("radioWin10ModernStyle");
            device.Tap("colorSchemeRadioLightMode");

            Assert.True(device.Ui(() => Settings.SuperDarkMode));
            Assert.Equal(LauncherStyle.Win10Modern, device.Ui(() => Settings.LauncherStyle));
            Assert.Equal(ColorScheme.Light, device.Ui(() => Settings.ColorScheme));
            Assert.Contains("\"Restart the launcher to apply the new color scheme?\"", device.Screen());
            Assert.DoesNotContain("This feature needs a subscription", device.Screen());
        }

        #endregion

        #region Device lock and secure folders

        [Fact]
        public void J107_TheProtectedActionRunsOnlyAfterTheDeviceLockIsConfirmed()
        {
            var device = Launcher.Start();
            device.LongTap("Welcome");
            device.Tap("Lock folder");
            var (code, intent) = Assert.Single(device.PendingResults);
            Assert.Equal(ConfirmCredential, code);
            Assert.Equal("android.app.action.CONFIRM_DEVICE_CREDENTIAL", intent.Action);

            device.AnswerActivity(code, Result.Canceled);
            Assert.False(device.Ui(() => App.AppService.GetDesktopApps().Single(a => a.Label == "Welcome").IsSecure));

            device.LongTap("Welcome");
            device.Tap("Lock folder");
            device.AnswerActivity(ConfirmCredential, Result.Ok);
            Assert.True(device.Ui(() => App.AppService.GetDesktopApps().Single(a => a.Label == "Welcome").IsSecure));

            device.LongTap("Welcome");
            device.Tap("Unlock folder");
            Assert.Empty(device.PendingResults);
            Assert.False(device.Ui(() => App.AppService.GetDesktopApps().Single(a => a.Label == "Welcome").IsSecure));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void WithoutAScreenLockTheProtectedActionOnlySaysToSetOne()
        {
            var state = Launcher.State();
            state.DeviceLockSet = false;
            var device = Launcher.Start(state);

            device.LongTap("Welcome");
            device.Tap("Lock folder");

            Assert.Contains("Set a screen lock on the device to use this feature.", device.Toasts);
            Assert.Empty(device.PendingResults);
            Assert.False(device.Ui(() => App.AppService.GetDesktopApps().Single(a => a.Label == "Welcome").IsSecure));
        }

        [Fact]
        public void J108_ALockedFolderShowsTheLockHidesItsAppsAndIsKeptAfterARestart()
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp { Package = "com.microsoft.office.word", Activity = "com.microsoft.office.word.Main", Label = "Word" });
            var device = Launcher.Start(state);
            foreach (string item in new[] { "Pin to Start", "Add to desktop" })
            {
                OpenStart(device);
                device.LongTap("Notes");
                device.Tap(item);
            }
            device.Home();
            device.LongTap("Notes");
            device.Tap("Cut");
            device.LongTap("Welcome");
            device.Tap("Paste");

            device.LongTap("Welcome");
            device.Tap("Lock folder");
            device.AnswerActivity(ConfirmCredential, Result.Ok);
            // The Office folder's entries name the package only.
            device.LongTap("Microsoft Office");
            device.Tap("Lock folder");

            Assert.Contains("{ic_fluent_folder_prohibited_24_filled}\"\n              TextView #labelTextView \"Welcome\"", device.Screen().Replace("\r", ""));
            device.Tap("startButtonIcon");
            Assert.DoesNotContain("\"Notes\"", device.Screen());
            Assert.DoesNotContain("\"Word\"", device.Screen());
            Assert.Contains("\"Mail\"", device.Screen());
            var restarted = Launcher.Start(root: device.Root);
            Assert.True(restarted.Ui(() => App.AppService.GetDesktopApps().Single(a => a.Label == "Welcome").IsSecure));
            Assert.Contains("{ic_fluent_folder_prohibited_24_filled}\"\n              TextView #labelTextView \"Welcome\"", restarted.Screen().Replace("\r", ""));
        }

        #endregion

        #region Device admin

        [Fact]
        public void J109_TheAdminSwitchEnablesDeviceAdminOnceTheUserConfirmsAndDisablesIt()
        {
            var device = Launcher.Start();
            OpenPage(device, "Launcher");

            device.Tap("Allow the launcher to lock the screen (device admin)");
            var (code, intent) = Assert.Single(device.PendingResults);
            Assert.Equal(AddDeviceAdmin, code);
            Assert.Equal("android.app.action.ADD_DEVICE_ADMIN", intent.Action);
            device.AnswerActivity(code, Result.Ok);
            Assert.True(device.Ui(() => App.DeviceAdminService.IsAdminActive()));

            device.Tap("Allow the launcher to lock the screen (device admin)");
            Assert.False(device.Ui(() => App.DeviceAdminService.IsAdminActive()));
            Assert.Empty(device.State.ActiveAdmins);
        }

        [Fact]
        public void AdminTheUserDeclinesStaysOff()
        {
            var device = Launcher.Start();
            OpenPage(device, "Launcher");
            device.Tap("Allow the launcher to lock the screen (device admin)");
            device.AnswerActivity(AddDeviceAdmin, Result.Canceled);

            Assert.False(device.Ui(() => App.DeviceAdminService.IsAdminActive()));
            Assert.Empty(device.State.ActiveAdmins);
        }

        [Fact]
        public void J110_LockFromThePowerMenuLocksTheScreenOnlyForAnAdmin()
        {
            var device = Launcher.Start();
            device.Tap("startButtonIcon");
            device.Tap("ribbonPower");
            device.Tap("Lock");
            Assert.False(device.ScreenLocked);
            Assert.Contains("Enable device admin (Personalize > Launcher) to lock the device.", device.Toasts);
            Assert.Contains("IconizedSwitch #makeMeAdminSwitch", device.Screen());

            device.Tap("Allow the launcher to lock the screen (device admin)");
            device.AnswerActivity(AddDeviceAdmin, Result.Ok);
            device.Tap("startButtonIcon");
            device.Tap("ribbonPower");
            device.Tap("Lock");

            Assert.True(device.ScreenLocked);
            Assert.Empty(device.Crashes);
        }

        #endregion
    }
}
