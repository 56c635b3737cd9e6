/*
 * Opens the shared color picker dialog for a list of hex colors and passes the caller's callback
 * through to run when a color is chosen. If the current color string fails to parse, the first
 * listed color is used instead. Any failure while opening the dialog shows an error toast and
 * reports the exception.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using AndroidX.Fragment.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Services
{
    class ColorPickerManager
    {
        private MainActivity mainActivity;
        public ColorPickerManager(MainActivity ctx)
        {
            mainActivity = ctx;
        }

        public void ShowColorPickerDialog(IList<string> colorList, string selectedColorInHex, Action<string> callOnColorChange)
        {
            try
            {
                int colorInInt = Color.Aqua;
                // Parsing serves only as a validity test: an unparsable selection is replaced by
                // colorList[0], or kept as it is when the list is empty.
                try
                {
                    Color.ParseColor(selectedColorInHex);
                }
                catch
                {
                    if (colorList.Count > 0)
                    {
                        selectedColorInHex = colorList[0];
                    }
                }

                string colorPickerFragmentTag = "colorpicker_fragment";

                ColorPickerDialog colorPickerDialog = new ColorPickerDialog(colorList, selectedColorInHex, callOnColorChange);
                colorPickerDialog.Show(mainActivity.SupportFragmentManager, colorPickerFragmentTag);
            }
            catch (Exception ex)
            {
                Utilities.ShowToast(mainActivity, Resource.String.toast_message_error_while_opening_color_dialog);

                Utilities.SendEmailForBenignException(mainActivity, ex, "Error during ShowColorPickerDialog");
            }
        }
    }
}
