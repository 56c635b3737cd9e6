/*
 * Describes one window alignment choice: an id, an icon resource, the layout rules to apply, the
 * parent view, a position point, a target window location and a background color.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Data
{
    public class WindowAlignmentData
    {
        public int Id { get; set; }

        public int TextIconResource { get; set; }

        public LayoutRules[] LayoutRules { get; set; }

        public ViewGroup Parent { get; set; }

        public Point Position { get; set; }

        public WindowLocation WindowLocation { get; set; }

        public Color BackGroundColor { get; set; }
    }
}
