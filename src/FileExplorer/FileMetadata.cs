/*
 * Holds display data for one explorer entry: drawable and bitmap images, an icon string, a child
 * count and a folder flag.
 */
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Com.TalmeRex.Launcher.WinX.FileExplorer
{
	public class FileMetadata
	{
		public Drawable BitmapDrawable { get; set; }

		public Bitmap Bitmap { get; set; }

		public string Icon { get; set; }

		public int ChildCount { get; set; }

		public bool IsFolder { get; set; }
	}
}
