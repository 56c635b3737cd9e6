/*
 * Turns app icons into icon-pack icons for the launcher. TryInitializeIconPack parses a pack's
 * appfilter XML into shared fields: the component-to-drawable map, the back, mask and upon image
 * lists, the scale factor, the paint and the pack resources. Every lookup reads whatever pack was
 * loaded last, so loading another pack must be followed by reloading the pack in use. An app gets
 * the drawable its pack maps to it; otherwise its own icon is composed onto the pack's back, mask
 * and upon images. Per-app choices, including gallery images, are saved as custom metadata and
 * followed by a restart prompt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Data.Settings;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.Lang;
using Newtonsoft.Json;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    public class IconPackService
    {
        /// <summary>
        /// Raised after a per-app icon choice is saved, just before the restart prompt.
        /// </summary>
        public event EventHandler AppIconPackChanged;

        /// <summary>
        /// Package name taken from settings; an empty string means no pack is selected, and the
        /// constructor writes that empty string back to settings when the stored value is null.
        /// </summary>
        public string IconPackPackageNameInUse { get; private set; }
        /// <summary>
        /// True only when the pack in use was prepared without an exception; GetThemedBitmap
        /// returns icons untouched when this is false and no pack name is given.
        /// </summary>
        public bool IsOperational { get; private set; }
        /// <summary>
        /// Target app for a gallery pick; it must be set before the picker result arrives and is
        /// cleared after every handled result.
        /// </summary>
        public IAppUniqueInfo CurrentAppUniqueInfoForIconChange { get; internal set; }

        /// <summary>
        /// Stored as the icon pack name for gallery images; IconChangeDialogResultCallback always
        /// saves when it receives this value.
        /// </summary>
        public const string UnknownIconPackForManualIcons = "Unknown.D4582FC2-293E-47E7-820D-F7852EE6D1C0";
        private const string TAG = "AppPackService";
        private const string COMPONENT = "component";
        public const string RES_DRAWABLE = "drawable";
        private const string RES_XML = "xml";
        private const string APPFILTER = "appfilter";
        private const string ATTR_ITEM = "item";
        private const string ATTR_SCALE = "scale";
        private const string ATTR_FACTOR = "factor";
        private const string ATTR_ICON_BACK = "iconback";
        private const string ATTR_ICON_MASK = "iconmask";
        private const string ATTR_ICON_UPON = "iconupon";
        /// <summary>
        /// Attribute names read from iconback, iconmask and iconupon elements, so each element
        /// contributes at most five images.
        /// </summary>
        private static string[] ATTR_IMGS = new string[] { "img1", "img2", "img3", "img4", "img5" };

        private readonly MainActivity mainActivity;
        /// <summary>
        /// Keys are built with CreateKeyForDictionary(package, class); values are drawable names
        /// inside the loaded pack.
        /// </summary>
        private IDictionary<string, string> appToDrawableDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Edge length in pixels of every themed bitmap, fixed at construction from the device's
        /// default app size.
        /// </summary>
        private int appIconSize;
        private bool supportIconBack;
        private bool supportIconMask;
        private bool supportIconUpon;
        private List<string> appFilterIconsBack = new List<string>(5);
        private List<string> appFilterIconsMask = new List<string>(5);
        private List<string> appFilterIconsUpon = new List<string>(5);
        /// <summary>
        /// True only when the matching list holds more than one image, in which case
        /// GetThemedBitmap picks one at random for each icon.
        /// </summary>
        private bool multipleIconBack;
        private bool multipleIconMask;
        private bool multipleIconUpon;
        /// <summary>
        /// Fraction of appIconSize the app icon occupies inside the themed bitmap; 1 means full
        /// size.
        /// </summary>
        private float appFilterScaleFactor = 1f;

        private Android.Content.Res.Resources iconPackResources;
        private Paint paint;
        /// <summary>
        /// One static matrix shared by all instances; GetResizeTranslateMatrix resets and returns
        /// it, so each result must be used before the next call.
        /// </summary>
        private static Matrix matrix = new Matrix();
        private System.Random random = new System.Random();

        public IconPackService(MainActivity mainActivity)
        {
            this.mainActivity = mainActivity;
            appIconSize = mainActivity.DeviceConstants.AppDefaultSize;

            this.mainActivity.AppService.AppUninstalled += AppService_AppUninstalled;
            this.mainActivity.ActivityResultCalled += MainActivity_ActivityResultCalled;

            LauncherSettings launcherSettings = this.mainActivity.LauncherSettings;
            IconPackPackageNameInUse = launcherSettings.IconAppPackage ?? (launcherSettings.IconAppPackage = string.Empty);
            
            bool anyBitmapUpdated = false;
            // Re-renders apps whose custom metadata names an icon pack, one pack group at a time,
            // because each TryInitializeIconPack call replaces the shared pack fields.
            foreach (var item in this.mainActivity.AppService.GetAppsCustomMetadata().RegroupAppsCustomMetadataPivotOnIconPackPackage(true))
            {
                string iconPackPackageName = item.Key;
                // When a pack cannot be loaded, its apps keep their stored bitmaps untouched.
                if (TryInitializeIconPack(iconPackPackageName))
                {
                    item.Value.ForEach(t =>
                    {
                        var appUniqueInfo = new AppUniqueInfo(t.PackageName, t.Name);

                        if (t.IconPackPackageName == IconPackPackageNameInUse)
                        {
                            // metadata has customicon entry, but packagename for iconpack is the same as in use
                            // so custom icon xml becomes unnecessary data
                            this.mainActivity.AppService.RemoveIconPackToCustomMetadata(appUniqueInfo);
                        }
                        else
                        {
                            // update icon
                            var newIcon = GetIconBitmap(appUniqueInfo, t.LauncherActivityInfo, t.IconPackPackageName);
                            // Only the in-memory metadata changes here; storage is written once
                            // after all groups are processed.
                            t.IconBitmap = newIcon;
                            anyBitmapUpdated = true;
                        }
                    });
                }
            }

            if (anyBitmapUpdated)
            {
                this.mainActivity.AppService.SaveAppsCustomMetadataToStorage();
            }

            // Runs last so the shared fields end up describing the pack in use instead of the last
            // pack re-rendered above.
            IsOperational = TryInitializeIconPack(IconPackPackageNameInUse);
        }

        private void MainActivity_ActivityResultCalled(object sender, ActivityResultEventArgs e)
        {
            // Ignores other request codes, cancelled picks, results without data and picks with no
            // target app.
            if (e.RequestCode == ActivityRequestCodes.PICK_IMAGE_FOR_ICON && e.ResultCode == Result.Ok && e.Data != null && CurrentAppUniqueInfoForIconChange != null)
            {
                try
                {
                    var uri = e.Data.Data;
                    using (var stream = mainActivity.ContentResolver.OpenInputStream(uri))
                    {
                        var original = BitmapFactory.DecodeStream(stream);
                        int iconSize = mainActivity.DeviceConstants.AppDefaultSize;
                        // Scales to a square of the default size regardless of aspect ratio,
                        // without filtering; with a size of 192, a 400x200 image becomes 192x192.
                        var resized = Bitmap.CreateScaledBitmap(original, iconSize, iconSize, false);
                        // CreateScaledBitmap returns the source itself when no scaling is needed,
                        // so the original is recycled only when a new bitmap was made.
                        if (resized != original)
                        {
                            original.Recycle();
                        }

                        IconChangeDialogResultCallback(CurrentAppUniqueInfoForIconChange, IconPackService.UnknownIconPackForManualIcons, resized);
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.ShowToast(this.mainActivity, Resource.String.genericError_errorTryingToBuyProduct);
                    Utilities.SendEmailForBenignException(mainActivity, ex, "Method:IconChangeControl.MainActivity_ActivityResultCalled");
                }
                finally
                {
                    // Cleared even on failure, so a later picker result cannot apply to a stale
                    // target.
                    CurrentAppUniqueInfoForIconChange = null;
                }
            }
        }

        /// <summary>
        /// Loads the requested pack into the shared fields when it differs from the pack in use,
        /// and renders the icon from it. It then reloads the pack in use so later calls see it
        /// again. Returns null when the requested pack cannot be loaded.
        /// </summary>
        public Bitmap FetchBitmapFromIconPack(string iconPackPackageName, IAppUniqueInfo appUniqueInfo, LauncherActivityInfo activityInfo)
        {
            bool packageNameMatchesPrimaryIconPack = iconPackPackageName == IconPackPackageNameInUse;
            if (!packageNameMatchesPrimaryIconPack)
            {
                packageNameMatchesPrimaryIconPack = TryInitializeIconPack(iconPackPackageName);
            }

            Bitmap bitmap = null;
            if (packageNameMatchesPrimaryIconPack)
            {
                bitmap = GetIconBitmap(appUniqueInfo, activityInfo, iconPackPackageName);
            }

            if (iconPackPackageName != IconPackPackageNameInUse)
            {
                // Reloading also refreshes IsOperational, because the temporary load replaced
                // every shared field.
                IsOperational = TryInitializeIconPack(IconPackPackageNameInUse);
            }

            return bitmap;
        }

        private void AppService_AppUninstalled(object sender, AppPackageEventArgs e)
        {
            // Prompts only when the uninstalled package is the pack currently in use and that pack
            // had loaded.
            if (mainActivity.IconPackService.IsOperational && this.IconPackPackageNameInUse == e.PackageName)
            {
                ShowConfirmationDialogForRestartingLauncher(Resource.String.iconChangeControl_iconPackUninstalled);
            }
        }

        /// <summary>
        /// A stored custom bitmap wins. Otherwise the icon comes from the pack in use, or is the
        /// app's own icon when no pack applies.
        /// </summary>
        public Drawable FetchIconBitmap(IAppUniqueInfo appUniqueInfo, LauncherActivityInfo activityInfo)
        {
            // custom icon
            Bitmap customIcon = mainActivity.AppService.GetAppsCustomMetadata().GetIconBitmap(appUniqueInfo);
            if (customIcon != null)
            {
                return new BitmapDrawable(this.mainActivity.Resources, customIcon);
            }
            Bitmap iconBitmap = GetIconBitmap(appUniqueInfo, activityInfo, IconPackPackageNameInUse);
            return new BitmapDrawable(this.mainActivity.Resources, iconBitmap);
        }

        /// <summary>
        /// Returns null only for a null app identity. Otherwise it returns the drawable mapped in
        /// the loaded pack, else the app's badged icon themed with that pack, else the badged icon
        /// unchanged.
        /// </summary>
        private Bitmap GetIconBitmap(IAppUniqueInfo appUniqueInfo, LauncherActivityInfo activityInfo, string iconPackPackageName)
        {
            if (appUniqueInfo != null)
            {
                // check if app has an icon that belong in the iconback
                Bitmap iconBitmap = GetBitmapFromIconPackIcons(appUniqueInfo, iconPackPackageName);
                if (iconBitmap != null)
                {
                    return iconBitmap;
                }

                // package does not exist in dictionary
                // get activityInfo icon and transform into bitmap, so we can add it to the custom iconback and add a mask and upon if exists in xml
                var drawable = activityInfo.GetBadgedIcon(0);
                Bitmap iconBitmapActual = Utilities.ConvertDrawableToBitmap(this.mainActivity, drawable);

                iconBitmap = GetThemedBitmap(iconBitmapActual, iconPackPackageName);
                return iconBitmap ?? iconBitmapActual;
            }
            return null;
        }

        private Bitmap GetBitmapFromIconPackIcons(IAppUniqueInfo appUniqueInfo, string iconPackPackageName)
        {
            // An empty name means no pack is in use, so there is nothing to look up and
            // iconPackResources may belong to no pack at all.
            if (string.IsNullOrEmpty(iconPackPackageName))
            {
                return null;
            }

            var appDrawableName = FindMatchingDrawableStringInDictonary(appUniqueInfo);
            if (!string.IsNullOrEmpty(appDrawableName))
            {
                // A result of 0 means the appfilter names a drawable the pack lacks; the caller
                // then falls back to theming the app's own icon.
                var appDrawableResourceId = iconPackResources.GetIdentifier(appDrawableName, RES_DRAWABLE, iconPackPackageName);
                if (appDrawableResourceId != 0)
                {
                    return BitmapFactory.DecodeResource(iconPackResources, appDrawableResourceId);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when the pack was prepared, including a pack with no appfilter resource.
        /// Returns false for an empty name or any exception; in both cases the parsed fields are
        /// cleared.
        /// </summary>
        private bool TryInitializeIconPack(string iconPackPackageName)
        {
            bool success = false;
            try
            {
                if (!string.IsNullOrEmpty(iconPackPackageName))
                {
                    this.PrepareIconPackOrThrow(iconPackPackageName);
                    success = true;
                }
                else
                {
                    this.ClearPrivateObjects();
                }
            }
            catch (System.Exception e)
            {
                this.ClearPrivateObjects();

                // A package that is not installed raises NameNotFoundException and is not
                // reported; other failures, such as an unparsable scale factor, are reported.
                if (e is PackageManager.NameNotFoundException == false)
                {
                    Utilities.SendEmailForBenignException(mainActivity, e, "IconPackService.InitializeIconPack, iconPackPackageName: " + iconPackPackageName);
                }
            }

            return success;
        }

        /// <summary>
        /// Resets the parsed state to "no pack"; iconPackResources, paint and the multiple flags
        /// keep their previous values.
        /// </summary>
        private void ClearPrivateObjects()
        {
            appToDrawableDictionary.Clear();
            appFilterIconsBack.Clear();
            appFilterIconsMask.Clear();
            appFilterIconsUpon.Clear();
            supportIconBack = false;
            supportIconMask = false;
            supportIconUpon = false;
            appFilterScaleFactor = 1f;
        }

        private void PrepareIconPackOrThrow(string iconPackPackageName)
        {
            ClearPrivateObjects();
            // Throws PackageManager.NameNotFoundException when the package is not installed, which
            // TryInitializeIconPack treats as an expected failure.
            Context matchContextForPackage = mainActivity.CreatePackageContext(iconPackPackageName, PackageContextFlags.IgnoreSecurity);
            iconPackResources = matchContextForPackage.Resources;

            // A pack without an appfilter xml resource keeps the cleared state: no mapped
            // drawables and no back, mask or upon images.
            int appFilterResId = iconPackResources.GetIdentifier(APPFILTER, RES_XML, iconPackPackageName);
            if (appFilterResId == 0)
            {
                // Returns before the paint is updated, so it keeps the previous pack's value; the
                // support flags were already reset by ClearPrivateObjects.
                return;
            }

            using (XmlReader reader = iconPackResources.GetXml(appFilterResId))
            {
                // Moves to the root element; the loop then visits each following node and acts
                // only on element names.
                reader.MoveToContent();
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            // item
                            case ATTR_ITEM:
                                string itemName = null, drawableName = null;
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.Name == COMPONENT)
                                    {
                                        itemName = reader.Value;
                                    }
                                    else if (reader.Name == RES_DRAWABLE)
                                    {
                                        drawableName = reader.Value;
                                    }
                                }

                                if (string.IsNullOrEmpty(itemName) || string.IsNullOrEmpty(drawableName))
                                {
                                    break;
                                }

                                var componentName = GetComponentNameFromXmlAttribute(itemName);
                                if (componentName == null)
                                {
                                    break;
                                }

                                var key = CreateKeyForDictionary(componentName.PackageName, componentName.ClassName);
                                if (appToDrawableDictionary.ContainsKey(key))
                                {
                                    break;
                                }

                                appToDrawableDictionary.Add(key, drawableName);
                                break;

                            case ATTR_ICON_BACK:
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    // Only img1 to img5 are collected, in attribute order, and
                                    // empty values are dropped.
                                    if (ATTR_IMGS.Any(t => reader.Name == t))
                                    {
                                        var imageName = reader.Value;
                                        if (!string.IsNullOrEmpty(imageName))
                                        {
                                            appFilterIconsBack.Add(imageName);
                                        }
                                    }
                                }
                                break;

                            case ATTR_ICON_MASK:
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (ATTR_IMGS.Any(t => reader.Name == t))
                                    {
                                        var imageName = reader.Value;
                                        if (!string.IsNullOrEmpty(imageName))
                                        {
                                            appFilterIconsMask.Add(imageName);
                                        }
                                    }
                                }
                                break;

                            case ATTR_ICON_UPON:
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (ATTR_IMGS.Any(t => reader.Name == t))
                                    {
                                        var imageName = reader.Value;
                                        if (!string.IsNullOrEmpty(imageName))
                                        {
                                            appFilterIconsUpon.Add(imageName);
                                        }
                                    }
                                }
                                break;

                            case ATTR_SCALE:
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.Name == ATTR_FACTOR)
                                    {
                                        // Invariant culture makes "0.8" parse the same under every
                                        // device locale. A malformed value throws and fails the
                                        // whole pack load, and the last factor attribute read
                                        // wins.
                                        appFilterScaleFactor = float.Parse(reader.Value, CultureInfo.InvariantCulture);
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // Flags are derived only after the whole file is read, so element order in the XML
            // does not affect them.
            supportIconBack = appFilterIconsBack.Count > 0;
            supportIconMask = appFilterIconsMask.Count > 0;
            supportIconUpon = appFilterIconsUpon.Count > 0;

            multipleIconBack = appFilterIconsBack.Count > 1;
            multipleIconMask = appFilterIconsMask.Count > 1;
            multipleIconUpon = appFilterIconsUpon.Count > 1;

            SetPaints();
        }

        /// <summary>
        /// Takes the text between the first '{' and the first '}' and lets ComponentName parse it
        /// as package/class. For ComponentInfo{com.example/com.example.Main} the braces sit at 13
        /// and 42, giving com.example/com.example.Main. With neither brace, the whole string is
        /// used; text without '/' yields null.
        /// </summary>
        private ComponentName GetComponentNameFromXmlAttribute(string xmlAttribute)
        {
            int indexOfOpenCurlyBrace = xmlAttribute.IndexOf('{');
            int indexOfCloseCurlyBrace = xmlAttribute.IndexOf('}');
            if (indexOfCloseCurlyBrace < 0)
            {
                indexOfCloseCurlyBrace = xmlAttribute.Length;
            }

            // When '}' comes before '{', the string is passed on unchanged.
            if (indexOfCloseCurlyBrace > indexOfOpenCurlyBrace)
            {
                xmlAttribute = xmlAttribute.Substring(indexOfOpenCurlyBrace + 1, indexOfCloseCurlyBrace - indexOfOpenCurlyBrace - 1);
            }

            return ComponentName.UnflattenFromString(xmlAttribute);
        }

        private void SetPaints()
        {
            // FilterBitmap smooths scaled drawing and AntiAlias smooths edges; the same paint
            // object also gets a temporary Xfermode during masking.
            paint = new Paint(PaintFlags.FilterBitmap);
            paint.AntiAlias = true;
        }

        private string FindMatchingDrawableStringInDictonary(IAppUniqueInfo appUniqueInfo)
        {
            if (appUniqueInfo != null)
            {
                string key;
                bool isDualApp;
                long dualId;
                // The key is built from the package name returned by ParsePackageNameForDualApps,
                // not from the raw package name.
                var actualPackageName = Utilities.ParsePackageNameForDualApps(appUniqueInfo.PackageName, out isDualApp, out dualId);
                key = CreateKeyForDictionary(actualPackageName, appUniqueInfo.Name);

                if (appToDrawableDictionary.ContainsKey(key))
                {
                    return appToDrawableDictionary[key];
                }
            }

            // Returns an empty string on a miss; callers test the result with IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// Plain concatenation with no separator: ("com.example", "com.example.Main") gives
        /// "com.examplecom.example.Main". Parsing and lookup must build keys the same way.
        /// </summary>
        public static string CreateKeyForDictionary(string packageName, string className)
        {
            return packageName + className;
        }


        /// <summary>
        /// Lists the packs found by IconPackRetriever, sorted by label with the default string
        /// comparer.
        /// </summary>
        public IList<IconPackApp> LoadInstalledIconPacks()
        {
            var iconPackApps = new List<IconPackApp>();
            var iconPackRetriever = new IconPackRetriever(this.mainActivity);
            foreach (var iconPackInfo in iconPackRetriever.LoadIconPacksInfo())
            {
                var iconPackApp = new IconPackApp
                {
                    PackageName = iconPackInfo.PackageName,
                    Label = iconPackInfo.Label,
                    Icon = iconPackInfo.Icon
                };

                iconPackApps.Add(iconPackApp);
            }

            return iconPackApps.OrderBy(t => t.Label).ToList();
        }

        /// <summary>
        /// Composes appIcon into an appIconSize square from the currently loaded pack. The back
        /// image goes down first, then the scaled icon cut by the mask, then the upon image on top.
        /// An empty pack name means the pack in use. The support flags and resources come from the
        /// last loaded pack, so a given name must match that pack for its images to resolve.
        /// </summary>
        public Bitmap GetThemedBitmap(Bitmap appIcon, string iconPackPackageName = null)
        {
            if (appIcon == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(iconPackPackageName) && !IsOperational)
            {
                return appIcon;
            }

            if (string.IsNullOrEmpty(iconPackPackageName))
            {
                iconPackPackageName = this.IconPackPackageNameInUse;
            }

            // Each layer image is resolved by name and silently left out when the pack lacks it.
            Bitmap iconBack = null;
            if (supportIconBack)
            {
                string backImg;
                if (multipleIconBack)
                {
                    backImg = this.RandomItem(this.appFilterIconsBack);
                }
                else
                {
                    backImg = this.appFilterIconsBack[0];
                }

                var iconBackResourceId = this.iconPackResources.GetIdentifier(backImg, RES_DRAWABLE, iconPackPackageName);
                if (iconBackResourceId != 0)
                {
                    iconBack = BitmapFactory.DecodeResource(this.iconPackResources, iconBackResourceId);
                }
            }

            Bitmap iconUpon = null;
            if (supportIconUpon)
            {
                string uponImg;
                if (multipleIconUpon)
                {
                    uponImg = this.RandomItem(this.appFilterIconsUpon);
                }
                else
                {
                    uponImg = this.appFilterIconsUpon[0];
                }

                var iconUponResourceId = this.iconPackResources.GetIdentifier(uponImg, RES_DRAWABLE, iconPackPackageName);
                if (iconUponResourceId != 0)
                {
                    iconUpon = BitmapFactory.DecodeResource(this.iconPackResources, iconUponResourceId);
                }
            }

            Bitmap iconMask = null;
            if (supportIconMask)
            {
                string maskImg;
                if (multipleIconMask)
                {
                    maskImg = this.RandomItem(this.appFilterIconsMask);
                }
                else
                {
                    maskImg = this.appFilterIconsMask[0];
                }

                var iconMaskResourceId = this.iconPackResources.GetIdentifier(maskImg, RES_DRAWABLE, iconPackPackageName);
                if (iconMaskResourceId != 0)
                {
                    iconMask = BitmapFactory.DecodeResource(this.iconPackResources, iconMaskResourceId);
                }
            }

            Bitmap result = Bitmap.CreateBitmap(appIconSize, appIconSize, Bitmap.Config.Argb8888);
            var canvas = new Canvas(result);

            if (iconBack != null)
            {
                canvas.DrawBitmap(iconBack, GetResizeMatrix(iconBack, appIconSize, appIconSize), this.paint);
                iconBack.Recycle();
            }

            // With appIconSize 192 and factor 0.8, maskScaleSize is (int)153.6 = 153 and the
            // offset is 96 - 76 = 20, so the icon spans 20 to 173 and is centered. A factor above
            // 1 gives a negative offset, and the icon edges are clipped.
            var maskScaleSize = (int)(appIconSize * appFilterScaleFactor);
            var bitmapPositionInMask = appIconSize / 2 - maskScaleSize / 2;

            if (iconMask != null)
            {
                // The icon is drawn into its own bitmap first, so DstOut erases only icon pixels
                // and leaves the back layer on the main canvas intact.
                Bitmap maskedIcon = Bitmap.CreateBitmap(appIconSize, appIconSize, Bitmap.Config.Argb8888);
                var maskedIconCanvas = new Canvas(maskedIcon);
                maskedIconCanvas.DrawBitmap(appIcon, GetResizeTranslateMatrix(appIcon, maskScaleSize, maskScaleSize, bitmapPositionInMask, bitmapPositionInMask), this.paint);
                // DstOut keeps destination pixels where the mask is transparent, so opaque areas
                // of the mask cut holes in the icon.
                this.paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.DstOut));
                maskedIconCanvas.DrawBitmap(iconMask, GetResizeMatrix(iconMask, appIconSize, appIconSize), this.paint);
                // The mode is cleared because the later draws use the same paint.
                this.paint.SetXfermode(null);
                iconMask.Recycle();
                canvas.DrawBitmap(maskedIcon, 0, 0, this.paint);
                maskedIcon.Recycle();
            }
            else
            {
                canvas.DrawBitmap(appIcon, GetResizeTranslateMatrix(appIcon, maskScaleSize, maskScaleSize, bitmapPositionInMask, bitmapPositionInMask), this.paint);
            }

            if (iconUpon != null)
            {
                canvas.DrawBitmap(iconUpon, GetResizeMatrix(iconUpon, appIconSize, appIconSize), this.paint);
                iconUpon.Recycle();
            }

            return result;
        }

        /// <summary>
        /// Called only when the list has more than one item, so Count is never zero here.
        /// </summary>
        private T RandomItem<T>(List<T> list)
        {
            return list[random.Next(list.Count)];
        }

        private Matrix GetResizeMatrix(Bitmap bm, int newWidth, int newHeight)
        {
            return GetResizeTranslateMatrix(bm, newWidth, newHeight, 0, 0);
        }

        /// <summary>
        /// Scales by newWidth/width and newHeight/height, then translates by dx, dy in destination
        /// pixels. Example: a 96x96 icon drawn at 153 with offset 20 is scaled by 1.59375 and moved
        /// 20 pixels.
        /// </summary>
        private Matrix GetResizeTranslateMatrix(Bitmap bm, int newWidth, int newHeight, float dx, float dy)
        {
            int width = bm.Width;
            int height = bm.Height;
            var scaleWidth = ((float)newWidth) / width;
            var scaleHeight = ((float)newHeight) / height;
            matrix.Reset();
            // resize the bit map
            matrix.PostScale(scaleWidth, scaleHeight);
            matrix.PostTranslate(dx, dy);

            return matrix;
        }

        public void ShowIconChangeDialogForIndividualApps(IAppUniqueInfo appUniqueInfo, LauncherActivityInfo launcherActivityInfo)
        {
            try
            {
                // Per-app icon changes require an active subscription; without one the method
                // returns and shows nothing.
                var userHasActiveSubscription = mainActivity.BillingService.DoesUserHaveActiveSubscription(true);
                if (!userHasActiveSubscription)
                {
                    return;
                }

                string iconChangeDialogTag = "iconChangeDialog_fragment";
                // The dialog reports the user's choice back through
                // IconChangeDialogResultCallback.
                var iconChangeDialog = new IconChangeDialog(appUniqueInfo, launcherActivityInfo, IconChangeDialogResultCallback);
                iconChangeDialog.Show(mainActivity.SupportFragmentManager, iconChangeDialogTag);
            }
            catch (System.Exception ex)
            {
                // Failures are reported but not shown to the user.
                Utilities.SendEmailForBenignException(mainActivity, ex, "Error during ShowIconChangeDialogForIndividualApps");
            }
        }

        private void IconChangeDialogResultCallback(IAppUniqueInfo appUniqueInfo, string iconPackPackageName, Bitmap newBitmap)
        {
            // Saves only when the chosen pack differs from the one stored for the app, or for a
            // gallery image, where each pick brings a new bitmap.
            if (mainActivity.AppService.GetAppsCustomMetadata().GetIconPackPackageName(appUniqueInfo) != iconPackPackageName
                || iconPackPackageName == IconPackService.UnknownIconPackForManualIcons)
            {
                mainActivity.AppService.UpdateIconPackOfCustomMetadata(appUniqueInfo, iconPackPackageName, newBitmap);
                this.AppIconPackChanged?.Invoke(this, new System.EventArgs());
                this.ShowConfirmationDialogForRestartingLauncher(Resource.String.iconChangeControl_iconChanged);
            }
        }

        /// <summary>
        /// The restart button calls Recreate on the main activity; no action is attached to the
        /// other button.
        /// </summary>
        public void ShowConfirmationDialogForRestartingLauncher(int messageResource)
        {
            Utilities.ShowDialogForConfirmation(
                context: this.mainActivity,
                messageResource: messageResource,
                posButtonResource: Resource.String.restart,
                negButtonResource: Resource.String.later,
                okCallback: () =>
                {
                    this.mainActivity.Recreate();
                },
                cancelCallback: null,
                titleResource: Resource.String.restartNeeded
                );
        }
    }
}
