/*
 * Finds installed icon packs. It asks the package manager for activities that handle the main
 * action with the theme category. It then opens each owning package's resources and keeps only
 * those whose boolean resource named by ATTR_SUPPORT_ICON_PACK is true. Each kept activity becomes
 * an IconPackInfo with package name, icon and label, which IconPackService copies into its own
 * sorted list.
 */
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Views.Adapters;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System.Collections.Generic;
using Resource = Com.TalmeRex.Launcher.WinX.Resource;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class IconPackRetriever
    {
        private const string CATEGORY_APEX_THEME = "com.anddoes.launcher.THEME";
        private const string ATTR_SUPPORT_ICON_PACK = "config_iconpack";
        private const string RES_BOOL = "bool";
        private const string RES_ARRAY = "array";
        private const string ICONS = "icon_pack";

        private readonly MainActivity mainActivity;
        private readonly PackageManager packageManager;

        public IconPackRetriever(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            this.packageManager = mainActivity.PackageManager;
        }

        public List<IconPackInfo> LoadIconPacksInfo()
        {
            Intent queryIntent = new Intent(Intent.ActionMain, null);
            queryIntent.AddCategory(CATEGORY_APEX_THEME);

            // Flags 0 adds no extra match filter. The result has one entry per matching activity,
            // so a package with several such activities is listed once per activity.
            var resolveInfos = this.packageManager.QueryIntentActivities(queryIntent, 0);

            var iconPackInfos = new List<IconPackInfo>();
            foreach (var resolveInfo in resolveInfos)
            {
                if (this.SupportsIconPack(resolveInfo))
                {
                    var iconPackInfo = new IconPackInfo();
                    iconPackInfo.PackageName = resolveInfo.ActivityInfo.PackageName;
                    iconPackInfo.Icon = resolveInfo.ActivityInfo.LoadIcon(this.packageManager);
                    iconPackInfo.Label = resolveInfo.ActivityInfo.LoadLabel(this.packageManager);
                    iconPackInfos.Add(iconPackInfo);
                }
            }
            return iconPackInfos;
        }

        private bool SupportsIconPack(ResolveInfo resolveInfo)
        {
            Android.Content.Res.Resources iconPackageRes;
            try
            {
                // IgnoreSecurity allows a context for another installed package. Any exception
                // while creating it counts as not supporting icon packs, and the package is
                // skipped.
                iconPackageRes = this.mainActivity.CreatePackageContext(resolveInfo.ActivityInfo.PackageName, PackageContextFlags.IgnoreSecurity).Resources;
            }
            catch
            {
                return false;
            }
            // GetIdentifier returns 0 when the package declares no bool resource with that name,
            // so packs that never declare it are excluded rather than assumed to be supported.
            int supportIconPackageResId = iconPackageRes.GetIdentifier(ATTR_SUPPORT_ICON_PACK, RES_BOOL, resolveInfo.ActivityInfo.PackageName);
            if (supportIconPackageResId != 0)
            {
                return iconPackageRes.GetBoolean(supportIconPackageResId);
            }

            return false;
        }

        /// <summary>
        /// Plain data holder filled by LoadIconPacksInfo. Label is the activity's loaded label,
        /// which LoadInstalledIconPacks later sorts on.
        /// </summary>
        public class IconPackInfo
        {
            public string PackageName { get; set; }

            public Drawable Icon { get; set; }

            public string Label { get; set; }
        }
    }
}
