/*
 * Supplies fixed palettes of hex color strings and drawable resource ids for wallpapers as static,
 * process-wide lists. Each derived folder palette is built by putting one leading color ahead of
 * the shared FolderColors entries, so each starts with its own color followed by the same five.
 */
using Android.Graphics.Drawables;
using Android.Util;
using System.Collections.Generic;
using System.Linq;

namespace Com.TalmeRex.Launcher.WinX.Data.Settings
{
    public class PersonalizeSettingsData
    {
        /// <summary>
        /// The getter-only properties stop reassignment, but the lists themselves stay mutable and
        /// shared, so an edit here is seen by every caller.
        /// </summary>
        public static IList<string> TileColors
        {
            get;
        } = new List<string>()
        {
            "#0056A3", "#1C87DB", "#BE0050", "#0097B9", "#677588", "#8764B8", "#1CBAA0", "#009688", "#FF9800", "#795548"
        };

        public static IList<string> ThemeColors
        {
            get;
        } = new List<string>()
        {
            "#1F1F1F", "#270001", "#002D4F", "#4C4A48", "#744DA9", "#363242", "#084234", "#2D0842", "#43003B", "#607D8B"
        };

        public static IList<string> DesktopColors
        {
            get;
        } = new List<string>()
        {
            "#018574", "#1C87DB", "#6DBCFF", "#DD3468", "#486860", "#7E735F", "#CA5010", "#002D4F", "#9897D9", "#515C6B", "#314221"
        };

        /// <summary>
        /// Must stay declared above the derived folder lists: static initializers run in textual
        /// order, and Concat on a still-null FolderColors would throw ArgumentNullException during
        /// type initialization.
        /// </summary>
        public static List<string> FolderColors
        {
            get;
        } = new List<string>
        {
            "#F5C454", "#22833C", "#0192D3", "#EE609A", "#D83248"
        };

        /// <summary>
        /// ToList copies the concatenation once, giving six entries with #008081 at index 0; later
        /// edits to FolderColors do not reach this list.
        /// </summary>
        public static List<string> DesktopFolderColors
        {
            get;
        } = new List<string>
        {
            "#008081"
        }.Concat(FolderColors).ToList();

        public static List<string> PictureFolderColors
        {
            get;
        } = new List<string>
        {
            "#800080"
        }.Concat(FolderColors).ToList();

        public static List<string> VideoFolderColors
        {
            get;
        } = new List<string>
        {
            "#FF7535"
        }.Concat(FolderColors).ToList();

        public static List<string> AudioFolderColors
        {
            get;
        } = new List<string>
        {
            "#673AB7"
        }.Concat(FolderColors).ToList();

        public static List<string> DownloadFolderColors
        {
            get;
        } = new List<string>
        {
            "#399AE8"
        }.Concat(FolderColors).ToList();

        public static List<string> DocumentsFolderColors
        {
            get;
        } = new List<string>
        {
            "#FFFFFF"
        }.Concat(FolderColors).ToList();

        public static IList<string> OnedriveFolderColors
        {
            get;
        } = new List<string>
        {
            "#AAAAAA"
        }.Concat(FolderColors).ToList();

        /// <summary>
        /// Lines up by position with WallPaperThumbnails: wallpaper_1 at index 0 pairs with
        /// wallpaper_1_thumb at index 0 there.
        /// </summary>
        public static IList<int> WallPaperDrawables
        {
            get;
        } = new List<int>
        {
            Resource.Drawable.wallpaper_1,
            Resource.Drawable.wallpaper_2,
            Resource.Drawable.wallpaper_3,
        };

        public static IList<int> WallPaperThumbnails
        {
            get;
        } = new List<int>
        {
            Resource.Drawable.wallpaper_1_thumb,
            Resource.Drawable.wallpaper_2_thumb,
            Resource.Drawable.wallpaper_3_thumb,
        };
    }
}
