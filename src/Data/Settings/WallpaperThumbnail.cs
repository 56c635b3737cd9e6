/*
 * Holds one wallpaper's id with its full-size and thumbnail drawable resource ids.
 */
namespace Com.TalmeRex.Launcher.WinX.Data.Settings
{
    public class WallpaperThumbnail
    {
        public int Id { get; set; }

        public int WallpaperResource { get; set; }

        public int WallpaperThumbnailResource { get; set; }
    }
}
