/*
 * Describes an icon font for the Iconify library by naming the bundled font file and mapping each
 * glyph name to its character. The lookup is built once from a private enum and shared by every
 * instance.
 */
using JoanZapata.XamarinIconify;
using System.Linq;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
	public class WinXFontModule : IIconFontDescriptor
	{
		public string FontFileName => "customIcons3.ttf";

		public ILookup<string, Icon> Characters => characters;

		private static readonly ILookup<string, Icon> characters = EnumToLookup.ToLookup<WinXFontIcons>();
		/// <summary>
		/// Values run upward from U+E000 in Unicode's Private Use Area, and each must match its
		/// glyph's code point in the font file.
		/// </summary>
		private enum WinXFontIcons
		{
			custom_wifi_1bar = 0xE000,
			custom_wifi_2bar = 0xE001,
			custom_wifi_3bar = 0xE002,

			custom_cell_0bar = 0xE003,
			custom_cell_1bar = 0xE004,
			custom_cell_2bar = 0xE005,
			custom_cell_3bar = 0xE006,
			custom_cell_4bar = 0xE007,
			custom_cell_no_signal = 0xE008,
			custom_start_button = 0xE009,
		}
	}
}
