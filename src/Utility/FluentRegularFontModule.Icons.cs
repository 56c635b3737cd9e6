using JoanZapata.XamarinIconify;

namespace Com.TalmeRex.Launcher.WinX.Utility
{

    public partial class FluentRegularFontModule : IIconFontDescriptor
    {
        /// <summary>
        /// Maps each regular icon name that the launcher shows to its glyph code in the bundled
        /// FluentSystemIcons-Regular.ttf. Each number must equal the glyph's position in the font
        /// file.
        /// </summary>
        private enum FluentRegularFontIcons
        {
            // ReSharper disable InconsistentNaming
            ic_fluent_airplane_24_regular = 61712,
            ic_fluent_call_inbound_24_regular = 62028,
            ic_fluent_cellular_data_1_24_regular = 62066,
            ic_fluent_cellular_data_2_24_regular = 62068,
            ic_fluent_cellular_data_3_24_regular = 62070,
            ic_fluent_cellular_data_4_24_regular = 62072,
            ic_fluent_cellular_data_5_24_regular = 62074,
            ic_fluent_document_one_page_24_regular = 62362,
            ic_fluent_question_circle_24_regular = 63038,
            ic_fluent_shield_dismiss_24_regular = 63169,
            ic_fluent_warning_24_regular = 63594,
            ic_fluent_wifi_1_24_regular = 63661,
            ic_fluent_wifi_2_24_regular = 63663,
            ic_fluent_wifi_3_24_regular = 63665,
            ic_fluent_wifi_warning_20_regular = 64361,
            ic_fluent_call_24_regular = 64472,
            ic_fluent_cellular_data_cellular_off_24_regular = 64484,
            // ReSharper restore InconsistentNaming
        }
    }
}
