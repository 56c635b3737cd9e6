/*
 * Shows a ColorPickerControl in a dialog and passes it the color list and the starting color. Done
 * hands the control's SelectedColor to the callback given at construction and then dismisses;
 * Cancel dismisses without calling back. The background is drawn rounded in theme colors, with
 * square corners in legacy Windows 10 mode.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ColorPickerDialog : LauncherDialogBase
    {
        #region Properties
        private static readonly string TAG = $"X:{typeof(ColorPickerDialog).Name}";
        private readonly IList<string> colorList;
        private readonly string selectedColor;
        private ScrollView colorPickerDialogView;
        private ColorPickerControl colorPickerControl;
        private System.Action<string> callBackActionOnSelectionChanged;

        #endregion Properties

        #region Constructors
        /// <summary>
        /// With this constructor the list is empty and there is no callback, so Done only
        /// dismisses.
        /// </summary>
        public ColorPickerDialog() : base()
        {
            this.colorList = new List<string>();
            this.selectedColor = string.Empty;
        }

        public ColorPickerDialog(IList<string> colorList, string selectedColorInHex, System.Action<string> callOnColorChange) : base()
        {
            this.colorList = colorList;
            this.selectedColor = selectedColorInHex;
            this.callBackActionOnSelectionChanged = callOnColorChange;
        }
        #endregion Constructors

        #region Override Methods
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.colorPickerDialogView = (ScrollView)inflater.Inflate(Resource.Layout.dialog_color_picker, container, false);
            this.colorPickerControl = this.colorPickerDialogView.FindViewById<ColorPickerControl>(Resource.Id.colorPickerControlView);
            // mainActivity is the field inherited from LauncherDialogBase.
            this.colorPickerControl.Initialize(this.mainActivity, this.colorList, this.selectedColor);
            this.colorPickerDialogView.FindViewById<IconizedButton>(Resource.Id.colorPickerCancelButton).Click += (sender, args) => this.Dismiss();
            this.colorPickerDialogView.FindViewById<IconizedButton>(Resource.Id.colorPickerDoneButton).Click += (sender, args) => 
            {
                // The color is read at click time, so it reflects any slider or swatch changes
                // made since the dialog opened.
                this.callBackActionOnSelectionChanged?.Invoke(this.colorPickerControl.SelectedColor);
                this.Dismiss();
            };

            var dialogBackgroundView = this.colorPickerDialogView.FindViewById<RelativeLayout>(Resource.Id.colorPickerDialogBackground);
            // Legacy mode uses a corner radius of 0; otherwise the device's WideRadius is used.
            var cornerRadius = this.mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : this.mainActivity.DeviceConstants.WideRadius;
            Utilities.SetRoundedViewColorAndRadius(dialogBackgroundView, ThemeUtilities.WindowColor, cornerRadius, ThemeUtilities.OutlineColor1);

            return this.colorPickerDialogView;
        }
        #endregion Override Methods
    }
}
