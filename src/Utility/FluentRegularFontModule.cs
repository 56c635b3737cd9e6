/*
 * Describes an icon font to the Iconify library by naming its font file and exposing a lookup from
 * string keys to icons, built from the FluentRegularFontIcons enum.
 */
using System.Linq;
using JoanZapata.XamarinIconify;

namespace Com.TalmeRex.Launcher.WinX.Utility {
    /// <summary>
    /// Defines how to handle a specific IconFont
    /// </summary>
    public partial class FluentRegularFontModule : IIconFontDescriptor {
        public string FontFileName => "FluentSystemIcons-Regular.ttf";

        /// <summary>
        /// Static readonly, so the lookup is built once and shared by every instance.
        /// </summary>
        private static readonly ILookup<string, Icon> characters =
            EnumToLookup.ToLookup<FluentRegularFontIcons>();
        public ILookup<string, Icon> Characters => characters;
    }
}
