// Stand-in for Mono.Android: android.content.pm — the package manager and launcher apps, answering from the
// apps installed on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 32,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        LayoutDirection = 8192,
    }

    public enum LaunchMode
    {
        SingleTask = 2,
    }

    public enum Permission
    {
        Granted = 0,
        Denied = -1,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageItemInfo : Java.Lang.Object
    {
        internal InstalledApp App;

        public string PackageName { get; set; }

        public string Name { get; set; }

        public virtual Drawable LoadIcon(PackageManager pm) => pm.GetApplicationIcon(PackageName);

        public virtual string LoadLabel(PackageManager pm) => App?.Label ?? PackageName;
    }

    public class ApplicationInfo : PackageItemInfo, IParcelable
    {
        public string DataDir => Path.Combine(Device.Current.Root, "data", PackageName);
    }

    public class ActivityInfo : PackageItemInfo
    {
    }

    public class ResolveInfo : Java.Lang.Object
    {
        public ActivityInfo ActivityInfo { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public long FirstInstallTime { get; set; }

        public ApplicationInfo ApplicationInfo { get; set; }
    }

    public class LauncherActivityInfo : Java.Lang.Object
    {
        internal LauncherActivityInfo(InstalledApp app) { App = app; }

        internal InstalledApp App { get; }

        public virtual string Label => App.Label;

        public virtual string Name => App.Activity;

        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { PackageName = App.Package, Name = App.Package, App = App };

        public virtual Drawable GetIcon(int density) => Device.Current.PackageManager.GetApplicationIcon(App.Package);

        public virtual Drawable GetBadgedIcon(int density) => GetIcon(density);
    }

    public class LauncherApps : Java.Lang.Object
    {
        public virtual IList<LauncherActivityInfo> GetActivityList(string packageName, UserHandle user) =>
            Device.Current.State.Apps.Where(a => a.Activity != null && (packageName == null || a.Package == packageName)).Select(a => new LauncherActivityInfo(a)).ToList();

        public virtual void StartMainActivity(ComponentName component, UserHandle user, Rect sourceBounds, Bundle opts)
        {
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetComponent(component).SetFlags(ActivityFlags.NewTask);
            Device.Current.StartActivity(Device.Current.Application, intent, null);
        }
    }

    public abstract class PackageManager : Java.Lang.Object
    {
        public const string FeatureBluetooth = "android.hardware.bluetooth";
        public const string FeatureCameraFlash = "android.hardware.camera.flash";
        public const string FeatureTelephony = "android.hardware.telephony";

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public abstract IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags);

        public abstract ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags);

        public abstract Intent GetLaunchIntentForPackage(string packageName);

        public abstract PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags);

        public abstract ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags);

        public abstract Resources GetResourcesForApplication(string packageName);

        public abstract Drawable GetApplicationIcon(string packageName);

        public abstract bool HasSystemFeature(string featureName);
    }

    /// <summary>The device's package manager over its installed apps.</summary>
    internal sealed class DevicePackageManager : PackageManager
    {
        private readonly Device device;
        private readonly Dictionary<string, Resources> packageResources = new Dictionary<string, Resources>();

        public DevicePackageManager(Device device) { this.device = device; }

        private InstalledApp App(string packageName) => device.FindApp(packageName) ?? throw new NameNotFoundException(packageName);

        private static ResolveInfo Resolve(InstalledApp app) => new ResolveInfo { ActivityInfo = new ActivityInfo { PackageName = app.Package, Name = app.Activity, App = app } };

        /// <summary>Launcher activities for MAIN/LAUNCHER, icon packs for their themes' actions, and otherwise apps naming the action.</summary>
        public override IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            IEnumerable<InstalledApp> apps = device.State.Apps;
            if (intent.Component != null)
            {
                apps = apps.Where(a => a.Package == intent.Component.PackageName);
            }
            else if (intent.Action == Intent.ActionMain && intent.HasCategory(Intent.CategoryLauncher))
            {
                apps = apps.Where(a => a.Activity != null);
            }
            else if (intent.Action == Intent.ActionMain && intent.HasCategory(Intent.CategoryHome))
            {
                apps = apps.Where(a => a.Package == device.PackageName || a.Home);
            }
            else
            {
                apps = apps.Where(a => a.Actions.Any(declared => Answers(declared, intent)) || intent.Categories.Any(c => a.Actions.Contains(c)));
            }
            return apps.Select(Resolve).ToList();
        }

        /// <summary>
        /// Whether an action an app declares answers the intent: "action" answers it whatever its data, "action scheme"
        /// (e.g. "android.intent.action.VIEW https") only for data of that scheme, "action type/subtype" (e.g.
        /// "android.intent.action.VIEW image/*") only for a matching MIME type; an intent's "*/*" matches any type.
        /// </summary>
        private static bool Answers(string declared, Intent intent)
        {
            var parts = declared.Split(' ', 2);
            if (parts[0] != intent.Action || parts.Length == 1)
            {
                return parts[0] == intent.Action;
            }
            string data = parts[1];
            if (!data.Contains('/'))
            {
                return data == intent.Data?.Scheme;
            }
            string type = intent.Type;
            return type != null && (type == "*/*" || data == "*/*" || data == type || (data.EndsWith("/*") && type.StartsWith(data.Substring(0, data.Length - 1))));
        }

        public override ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => QueryIntentActivities(intent, flags).FirstOrDefault();

        public override Intent GetLaunchIntentForPackage(string packageName)
        {
            var app = device.FindApp(packageName);
            if (app?.Activity == null)
            {
                return null;
            }
            return new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetComponent(new ComponentName(app.Package, app.Activity)).SetFlags(ActivityFlags.NewTask);
        }

        public override PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var app = App(packageName);
            return new PackageInfo
            {
                PackageName = app.Package,
                VersionName = app.Version,
                FirstInstallTime = app.InstallTime,
                ApplicationInfo = new ApplicationInfo { PackageName = app.Package, Name = app.Package, App = app },
            };
        }

        public override ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
        {
            var app = App(packageName);
            return new ApplicationInfo { PackageName = app.Package, Name = app.Package, App = app };
        }

        /// <summary>An app's resources: the launcher's own, or the res folder an installed app (an icon pack) brings.</summary>
        public override Resources GetResourcesForApplication(string packageName)
        {
            if (packageName == device.PackageName)
            {
                return device.AppResources;
            }
            var app = App(packageName);
            lock (packageResources)
            {
                if (!packageResources.TryGetValue(packageName, out var resources))
                {
                    resources = new Resources(new ResourceTable(app.ResourceFolder ?? string.Empty, null, 0x7f, device.SmallestWidthDp));
                    packageResources[packageName] = resources;
                }
                return resources;
            }
        }

        public override Drawable GetApplicationIcon(string packageName)
        {
            var app = App(packageName);
            if (app.Icon != null && File.Exists(app.Icon))
            {
                using var stream = File.OpenRead(app.Icon);
                return new BitmapDrawable(device.AppResources, BitmapFactory.DecodeStream(stream));
            }
            return new AdaptiveIconDrawable(Bitmap.CreateBitmap(96, 96, Bitmap.Config.Argb8888, app.IconColor));
        }

        public override bool HasSystemFeature(string featureName) => device.State.Features.Contains(featureName);
    }
}
