/*
 * Lets the user pick a color from a grid of predefined swatches or from three RGB seek bars, with
 * both kept in step through the SelectedColor string. Initialize must be called after inflation:
 * it caches the child views, hooks the bars, builds swatches keyed by their hex strings, and
 * pushes the starting color into the custom section. A slider move and a swatch tap both end in
 * InitializeCustomColorSection. That method parses the string, updates the preview, bars and hex
 * labels, and highlights the swatch whose key equals the string exactly. The grid's column count
 * is recomputed on every draw from the measured width.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ColorPickerControl : LinearLayout
    {
        #region Properties
        /// <summary>
        /// Maps each hex string from colorList to its swatch. Keys are compared as exact strings,
        /// so "#ff0000" does not match "#FF0000". A duplicate entry in colorList makes Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, ThumbnailColorControl> colorDictionary;
        protected MainActivity mainActivity;
        private IList<string> colorList;
        /// <summary>
        /// The highlighted swatch, or null when the current color matches no key.
        /// </summary>
        private ThumbnailColorControl selectedColorView;
        private LinearLayout selectedColorPalatte;
        private SeekBar redColorBar;
        private TextView redColorView;
        private SeekBar greenColorBar;
        private TextView greenColorView;
        private TextView blueColorView;
        private TextView selectedColorTextView;
        private SeekBar blueColorBar;

        public string SelectedColor { get; private set; }

        #endregion Properties

        #region Constructors
        public ColorPickerControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public ColorPickerControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public ColorPickerControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        protected ColorPickerControl(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        #endregion Constructors

        #region View Launch and Interactions

        private void DrawViews(Context context)
        {
            // The inflater comes from the static MainActivityInstance, not the passed context; the
            // mainActivity field stays unset until Initialize.
            var inflater = (LayoutInflater)MainActivity.MainActivityInstance.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_color_picker, this);
        }

        public void Initialize(MainActivity mainActivity, IList<string> colorList, string selectedColorInHex)
        {
            this.mainActivity = mainActivity;
            this.colorDictionary = new Dictionary<string, ThumbnailColorControl>();
            this.colorList = colorList;
            this.SelectedColor = selectedColorInHex;
            this.selectedColorPalatte = this.FindViewById<LinearLayout>(Resource.Id.controlColorPickerUserPalette);
            this.redColorBar = this.FindViewById<SeekBar>(Resource.Id.controlColorPickerRedSlider);
            this.redColorView = this.FindViewById<TextView>(Resource.Id.colorPickerRedCurr);
            this.greenColorBar = this.FindViewById<SeekBar>(Resource.Id.controlColorPickerGreenSlider);
            this.greenColorView = this.FindViewById<TextView>(Resource.Id.colorPickerGreenCurr);
            this.blueColorBar = this.FindViewById<SeekBar>(Resource.Id.controlColorPickerBlueSlider);
            this.blueColorView = this.FindViewById<TextView>(Resource.Id.colorPickerBlueCurr);
            this.selectedColorTextView = this.FindViewById<TextView>(Resource.Id.controlColorPickerCustomColorCode);

            // Assigning Progress in code also raises ProgressChanged, so these handlers fire
            // during InitializeCustomColorSection as well as when the user drags.
            this.redColorBar.ProgressChanged += this.ColorBar_ProgressChanged;
            this.greenColorBar.ProgressChanged += this.ColorBar_ProgressChanged;
            this.blueColorBar.ProgressChanged += this.ColorBar_ProgressChanged;

            this.PopulatePredefinedColors();
            this.InitializeCustomColorSection(this.SelectedColor);
        }

        private void ColorBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // All three bars are read whichever one moved; for example, red 255, green 128 and
            // blue 0 become Color.Rgb(255,128,0), which is then formatted by
            // Utilities.GetHexString.
            var selectedColor = Color.Rgb(this.redColorBar.Progress, this.greenColorBar.Progress, this.blueColorBar.Progress);
            this.SelectedColor = Utilities.GetHexString(selectedColor, true);
            this.InitializeCustomColorSection(this.SelectedColor);
        }

        /// <summary>
        /// Color.ParseColor throws on a string it cannot parse. The catch then leaves the preview,
        /// bars and labels as they were.
        /// </summary>
        private void InitializeCustomColorSection(string colorString)
        {
            try
            {
                var selectedColor = Color.ParseColor(colorString);
                this.selectedColorPalatte.SetBackgroundColor(selectedColor);

                // Each Progress assignment re-enters this method through ColorBar_ProgressChanged.
                // Writing only when the value differs keeps a bar that already holds its component
                // from being set again.
                if (this.redColorBar.Progress != selectedColor.R)
                {
                    this.redColorBar.Progress = selectedColor.R;
                }

                if (this.greenColorBar.Progress != selectedColor.G)
                {
                    this.greenColorBar.Progress = selectedColor.G;
                }

                if (this.blueColorBar.Progress != selectedColor.B)
                {
                    this.blueColorBar.Progress = selectedColor.B;
                }

                // The X2 format gives two uppercase hex digits per channel, for example 171
                // becomes "AB".
                var currentRedColor = (int)selectedColor.R;
                var currentGreenColor = (int)selectedColor.G;
                var currentBlueColor = (int)selectedColor.B;

                this.redColorView.Text = string.Format(this.mainActivity.GetString(Resource.String.controlColorPickerCurrentRedValueFormatString), $"{currentRedColor:X2}");
                this.greenColorView.Text = string.Format(this.mainActivity.GetString(Resource.String.controlColorPickerCurrentGreenValueFormatString), $"{currentGreenColor:X2}");
                this.blueColorView.Text = string.Format(this.mainActivity.GetString(Resource.String.controlColorPickerCurrentBlueValueFormatString), $"{currentBlueColor:X2}");
                // The code label shows colorString as passed in, not a reformatted value.
                this.selectedColorTextView.Text = string.Format(this.mainActivity.GetString(Resource.String.controlColorPickerCustomColorCodeFormatString), colorString);
                this.MarkMatchingPredefinedColorPaletteSelected();
            }
            catch
            {

            }
        }

        private void PopulatePredefinedColors()
        {
            // The map is reset before rebuilding so that swatch lookups match only the swatches
            // created in this pass.
            this.colorDictionary.Clear();
            var colorPalatteGridView = this.FindViewById<GridLayout>(Resource.Id.colorPickerMainPalette);

            for (int i = 0, j = this.colorList.Count; i < j; i++)
            {
                var colorView = new ThumbnailColorControl(this.mainActivity);
                var colorInHex = this.colorList[i];
                colorView.Initialize(colorInHex);
                colorPalatteGridView.AddView(colorView);
                colorView.Click += this.ColorView_Click;

                // The initial highlight uses exact string equality, the same rule that
                // MarkMatchingPredefinedColorPaletteSelected applies later.
                if (this.SelectedColor == colorInHex)
                {
                    colorView.Selected = true;
                    this.selectedColorView = colorView;
                }

                this.colorDictionary.Add(colorInHex, colorView);
            }

            this.SetGridColumnCount();
        }

        /// <summary>
        /// The tapped swatch's ThemeColor becomes SelectedColor, and the custom section then syncs
        /// the bars and highlights that swatch again through the dictionary.
        /// </summary>
        private void ColorView_Click(object sender, System.EventArgs e)
        {
            var currentSelectedView = (ThumbnailColorControl)sender;

            if (this.selectedColorView != null)
            {
                this.selectedColorView.Selected = false;
            }

            this.selectedColorView = currentSelectedView;
            this.selectedColorView.Selected = true;
            this.SelectedColor = currentSelectedView.ThemeColor;
            this.InitializeCustomColorSection(this.SelectedColor);
        }

        /// <summary>
        /// DispatchDraw runs on every draw pass, so the column count follows width changes such as
        /// rotation.
        /// </summary>
        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);
            this.SetGridColumnCount();
        }

        /// <summary>
        /// Clearing first keeps at most one swatch highlighted. A custom color with no matching key
        /// leaves none highlighted, and a null SelectedColor makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        private void MarkMatchingPredefinedColorPaletteSelected()
        {
            if (this.selectedColorView != null)
            {
                this.selectedColorView.Selected = false;
                this.selectedColorView = null;
            }

            if (this.colorDictionary.ContainsKey(this.SelectedColor))
            {
                var selectedColorControl = this.colorDictionary[this.SelectedColor];
                selectedColorControl.Selected = true;
                this.selectedColorView = selectedColorControl;
            }
        }

        protected void SetGridColumnCount()
        {
            // Before the first measure pass the width is 0, and columns cannot be computed from
            // it.
            if (this.MeasuredWidth == 0) return;

            // Example: a measured width of 1080 with a WideMargin of 24 leaves 1032 for the grid.
            var availableWidth = this.MeasuredWidth - (2 * this.mainActivity.DeviceConstants.WideMargin); // 2 times since it is left and right margin
            var minPaletteWidth = mainActivity.DeviceConstants.ThumbnailPalatteSize;

            Utilities.OrganizeGridLayoutColumns(this.FindViewById<GridLayout>(Resource.Id.colorPickerMainPalette), availableWidth, minPaletteWidth);
        }
        #endregion View Interactions
    }
}
