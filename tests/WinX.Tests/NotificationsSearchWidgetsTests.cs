using System.IO;
using System.Linq;
using Android;
using Android.App;
using Com.TalmeRex.Launcher.WinX;
using Stand.In.Web;
using Xunit;

namespace WinX.Tests
{
    public class NotificationsSearchWidgetsTests
    {
        private static Device StartWithNotificationAccess()
        {
            var state = Launcher.State();
            state.NotificationAccess = true;
            return Launcher.Start(state);
        }

        /// <summary>The device's log as it stands, read on the UI thread (which adds to it).</summary>
        private static System.Collections.Generic.List<string> Logged(Device device) => device.Ui(() => device.Log.ToList());

        private static int Badge(Device device, string package) => device.Ui(() => MainActivity.MainActivityInstance.NotificationDataList.GetBadgeCount(package));

        [Fact]
        public void J79_PostedNotificationIsListedBadgedAndSaved()
        {
            var device = StartWithNotificationAccess();

            device.Notify("com.example.mail", "New mail", "Lunch at noon?");
            Assert.Contains("#quickActionOptionsButton \"{ic_fluent_chat_24_filled}\"", device.Screen());
            device.Tap("startButtonIcon");
            Assert.Contains("TextView #badgeTextView \"1\"", device.Screen());
            device.Home();
            device.Tap("quickActionOptionsButton");
            Assert.Contains("TextView #notificationItemContent \"New mail : Lunch at noon?\"", device.Screen());
            Assert.Empty(device.Crashes);

            Launcher.Start(device.State, device.Root);
            Assert.Equal(1, Badge(Device.Current, "com.example.mail"));
        }

        [Fact]
        public void NotificationsOfTheAndroidPackageAreNotMirrored()
        {
            var device = StartWithNotificationAccess();

            device.Notify("android", "USB debugging connected", "Tap to turn off");

            Assert.Equal(0, Badge(device, "android"));
            Assert.True(device.Ui(() => MainActivity.MainActivityInstance.NotificationDataList.IsNotificationListEmpty));
        }

        [Fact]
        public void J80_OpeningANotificationSendsItsIntentAndRemovesIt()
        {
            var device = StartWithNotificationAccess();
            device.Notify("com.example.mail", "New mail", "Lunch at noon?");
            device.Tap("quickActionOptionsButton");

            device.Tap("notificationItemHeader");

            Assert.Contains(Logged(device), l => l.StartsWith("pending intent sent") && l.Contains("com.example.mail/com.example.mail.Inbox"));
            Assert.Equal("com.example.mail", device.Foreground);
            Assert.Equal(0, Badge(device, "com.example.mail"));
        }

        [Fact]
        public void J80_ANotificationsActionSendsItsIntentAndKeepsIt()
        {
            var device = StartWithNotificationAccess();
            device.Notify("com.example.mail", "New mail", "Lunch at noon?", "Archive");
            device.Tap("quickActionOptionsButton");

            device.Tap("Archive");

            Assert.Contains(Logged(device), l => l.StartsWith("pending intent sent") && l.Contains("Archive"));
            Assert.Equal(1, Badge(device, "com.example.mail"));
        }

        [Fact]
        public void J81_DismissingOneAppsNotificationsOrAllCancelsThem()
        {
            var device = StartWithNotificationAccess();
            device.Notify("com.example.mail", "New mail", "Lunch at noon?");
            device.Notify("com.example.notes", "Reminder", "Buy milk");
            device.Notify("com.example.notes", "Reminder", "Call Ann");
            device.Tap("quickActionOptionsButton");

            device.Tap("notificationItemCloseIcon");
            Assert.Equal(2, Logged(device).Count(l => l.StartsWith("notification cancelled 0|com.example.notes|")));
            Assert.DoesNotContain("Buy milk", device.Screen());
            Assert.Equal(1, Badge(device, "com.example.mail"));

            device.Tap("clearAllNotificationsButton");
            Assert.Contains(Logged(device), l => l.StartsWith("notification cancelled 0|com.example.mail|"));
            Assert.Contains("TextView #notificationEmptyMessage", device.Screen());
            Assert.Equal(0, Badge(device, "com.example.mail"));
        }

        [Fact]
        public void J82_NotificationAccessSwitchOpensTheListenerSettings()
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp { Package = "com.android.settings", Label = "Settings", Actions = { "android.settings.ACTION_NOTIFICATION_LISTENER_SETTINGS" } });
            var device = Launcher.Start(state);
            device.Notify("com.example.mail", "New mail", "Lunch at noon?");
            device.Tap("quickActionOptionsButton");
            Assert.Contains("IconizedSwitch #listenToNotificationsSwitch", device.Screen());
            Assert.Equal(0, Badge(device, "com.example.mail"));

            device.Tap("Show notifications here");
            Assert.Equal("android.settings.ACTION_NOTIFICATION_LISTENER_SETTINGS", device.StartedIntents.Last().Action);
            device.State.NotificationAccess = true;
            device.Home();

            Assert.Equal(1, Badge(device, "com.example.mail"));
            device.Tap("quickActionOptionsButton");
            string screen = device.Screen();
            Assert.DoesNotContain("listenToNotificationsSwitch", screen);
            Assert.Contains("\"New mail : Lunch at noon?\"", screen);
        }

        private static WebServer SuggestionServer()
        {
            string folder = Directory.CreateTempSubdirectory("winx-web").FullName;
            Directory.CreateDirectory(Path.Combine(folder, "suggestqueries.google.com"));
            File.WriteAllLines(Path.Combine(folder, "suggestqueries.google.com", "words.txt"), new[] { "weather", "weather tomorrow", "notes app" });
            return WebServer.Start(folder);
        }

        private static bool SuggestionsShown(Device device, int timeoutMillis = 5000) => device.WaitUntil(() => MainActivity.MainActivityInstance.FindViewById<Android.Widget.LinearLayout>(Com.TalmeRex.Launcher.WinX.Resource.Id.suggestionsLayout).ChildCount > 0, timeoutMillis);

        [Fact]
        public void J83_SearchFindsAppsAndSearchesTheWebWithSuggestions()
        {
            using var web = SuggestionServer();
            var device = Launcher.Start();
            device.Tap("cortanaButton");

            device.Type("searchBox", "no");
            string screen = device.Screen();
            Assert.Contains("\"Notes\"", screen);
            Assert.DoesNotContain("\"Mail\"", screen);
            device.Tap("Notes");
            Assert.Equal("com.example.notes", device.StartedIntents.Last().Component.PackageName);

            device.Home();
            device.Tap("cortanaButton");
            device.Type("searchBox", "weather t");
            Assert.True(SuggestionsShown(device));
            device.Tap("weather tomorrow");
            Assert.Contains("SearchView #searchBox \"weather tomorrow\"", device.Screen());
            device.Tap("Bing");
            Assert.Equal("https://www.bing.com/search?q=weather%20tomorrow", device.OpenedUrls.Last());
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void HiddenSuggestionsAreNotFetched()
        {
            using var web = SuggestionServer();
            var device = Launcher.Start();
            device.Ui(() => MainActivity.MainActivityInstance.LauncherSettings.HideSuggestions = true);
            device.Tap("cortanaButton");

            device.Type("searchBox", "weather");

            Assert.False(SuggestionsShown(device, 2000));
            Assert.DoesNotContain("querySuggestionsLayout", device.Screen());
        }

        private static DeviceState WidgetState(string configure = null)
        {
            var state = Launcher.State();
            state.Apps.Add(new InstalledApp { Package = "com.android.settings", Label = "Settings", Actions = { "android.appwidget.action.APPWIDGET_PICK" } });
            state.WidgetProviders.Add(new WidgetProviderState { Package = "com.example.notes", Class = "com.example.notes.NoteWidget", Label = "Sticky note", Configure = configure });
            return state;
        }

        private static void PickStickyNote(Device device)
        {
            device.LongTap("desktopPager");
            device.Tap("Add widget");
            device.Tap("Sticky note");
        }

        private static string Widgets(Device device) => device.Ui(() => string.Join(",", MainActivity.MainActivityInstance.AppService.GetDesktopApps()
            .Where(a => a.AppType == Com.TalmeRex.Launcher.WinX.Utility.AppType.Widget).Select(a => a.PackageName + ":" + a.SpanX + "x" + a.SpanY)));

        [Fact]
        public void J84_WidgetIsAddedOnceTheUserLetsTheLauncherBindIt()
        {
            var device = Launcher.Start(WidgetState());

            PickStickyNote(device);
            var (code, bind) = device.PendingResults.Single();
            Assert.Equal(1200, code);
            Assert.Equal("android.appwidget.action.APPWIDGET_BIND", bind.Action);
            Assert.Equal("", Widgets(device));

            device.State.WidgetBindAllowed = true;
            device.AnswerActivity(1200, Result.Ok, bind);

            Assert.Contains("LauncherAppWidgetHostView", device.Screen());
            Assert.Contains("\"Sticky note\"", device.Screen());
            Assert.Contains(Logged(device), l => l.StartsWith("widget ") && l.EndsWith(" bound to com.example.notes/com.example.notes.NoteWidget"));
            Assert.Matches("^[0-9]+:[1-9]x[1-9]$", Widgets(device));
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void RefusedBindPermissionFreesTheWidgetId()
        {
            var device = Launcher.Start(WidgetState());
            PickStickyNote(device);
            var (_, bind) = device.PendingResults.Single();

            device.AnswerActivity(1200, Result.Canceled, bind);

            Assert.Contains("widget " + bind.GetIntExtra("appWidgetId", -1) + " deleted", Logged(device));
            Assert.Equal("", Widgets(device));
        }

        [Fact]
        public void WidgetWithAConfigureScreenIsAddedAfterConfiguring()
        {
            var state = WidgetState("com.example.notes.NoteWidgetSetup");
            state.WidgetBindAllowed = true;
            var device = Launcher.Start(state);

            PickStickyNote(device);
            var (code, _) = device.PendingResults.Single();
            Assert.Equal(900, code);
            Assert.Equal("", Widgets(device));

            // The configure screen hands back the widget id itself.
            device.AnswerActivity(900, Result.Ok);
            Assert.Contains("\"Sticky note\"", device.Screen());
        }

        [Fact]
        public void J85_DesktopWidgetIsResizedAndRemoved()
        {
            var state = WidgetState();
            state.WidgetBindAllowed = true;
            var device = Launcher.Start(state);
            PickStickyNote(device);
            string added = Widgets(device);

            device.LongTap("Sticky note");
            device.Tap("Resize");
            device.Tap("resizeButtonDownArrow");
            device.Tap("resizeButtonClose");
            string id = added.Split(':')[0];
            int spanY = int.Parse(added.Split('x')[1]);
            Assert.Equal(id + ":" + added.Split(':')[1].Split('x')[0] + "x" + (spanY + 1), Widgets(device));

            device.LongTap("Sticky note");
            device.Tap("Remove from desktop");
            Assert.Equal("", Widgets(device));
            Assert.Contains("widget " + id + " deleted", Logged(device));
            Assert.DoesNotContain("Sticky note", device.Screen());
        }

        [Fact]
        public void J85_DesktopWidgetMovesToTheNextDesktop()
        {
            var state = WidgetState();
            state.WidgetBindAllowed = true;
            var device = Launcher.Start(state);
            PickStickyNote(device);

            device.LongTap("Sticky note");
            device.Tap("Move to next desktop");

            Assert.Equal(1, device.Ui(() => MainActivity.MainActivityInstance.AppService.GetDesktopApps().Single(a => a.AppType == Com.TalmeRex.Launcher.WinX.Utility.AppType.Widget).DesktopId));
        }
    }
}
