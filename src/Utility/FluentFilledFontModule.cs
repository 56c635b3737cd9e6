using JoanZapata.XamarinIconify;
using System.Linq;

namespace Com.TalmeRex.Launcher.WinX.Utility {
    /// <summary>
    /// Provides access to the complete icon set, Fluent by Microsoft, Fluent System Icons.
    /// </summary>
    public partial class FluentFilledFontModule : IIconFontDescriptor {
        /// <summary>
        /// Built once per type, so every descriptor shares one lookup from icon names to glyphs of
        /// the nested FluentFilledFontIcons enum.
        /// </summary>
        private static readonly ILookup<string, Icon> characters = EnumToLookup.ToLookup<FluentFilledFontModule.FluentFilledFontIcons>();

        /// <summary>
        /// Must match the bundled font asset's file name exactly.
        /// </summary>
        public string FontFileName => "FluentSystemIcons-Filled.ttf";

        public ILookup<string, Icon> Characters {
            get {
                return characters;
            }
        }
    }
}
