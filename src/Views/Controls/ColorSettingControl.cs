/*
 * A settings row that shows one color from a ColorSettingData entry, either as a tinted icon glyph
 * or as a filled swatch, with a button to change it. The button opens a picker through
 * ColorPickerManager using the entry's color list and current color. The chosen color is written
 * back into the entry, the view is refreshed, and the entry's callback receives the entry Id and
 * the new color. Initialize must run before DataId is read or the button is used.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JoanZapata.XamarinIconify.Widget;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data;
using Com.TalmeRex.Launcher.WinX.Services;
using Com.TalmeRex.Launcher.WinX.Utility;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class ColorSettingControl : LinearLayout
    {
        #region Properties
        protected MainActivity mainActivity;
        private ColorPickerManager colorPickerService;
        private ColorSettingData colorSettingData;
        private TextView headerTextView;
        private LinearLayout selectedColorPalatte;
        private IconTextView iconColorPalatte;

        public string SelectedColor { get; private set; }

        /// <summary>
        /// Reads the Id of the data passed to Initialize.
        /// </summary>
        public int DataId { get => this.colorSettingData.Id; }

        #endregion Properties

        #region Constructors
        public ColorSettingControl(Context context) : base(context)
        {
            this.DrawViews(context);
        }

        public ColorSettingControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.DrawViews(context);
        }

        public ColorSettingControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.DrawViews(context);
        }

        protected ColorSettingControl(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }
        #endregion Constructors

        #region View Launch and Interactions

        private void DrawViews(Context context)
        {
            // The activity is cast before inflating because the inflater is taken from it.
            this.mainActivity = (MainActivity)context;
            var inflater = (LayoutInflater)this.mainActivity.GetSystemService(Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.control_color_setting, this);
            this.Orientation = Orientation.Vertical;
        }

        public void Initialize(ColorSettingData settingData)
        {
            this.colorPickerService = new ColorPickerManager(this.mainActivity);
            this.colorSettingData = settingData;
            this.headerTextView = this.FindViewById<TextView>(Resource.Id.colorSettingHeaderText);
            this.selectedColorPalatte = this.FindViewById<LinearLayout>(Resource.Id.colorSettingSelectedColorPalette);
            this.iconColorPalatte = this.FindViewById<IconTextView>(Resource.Id.colorSettingIconPalette);
            var changeColorButton = this.FindViewById<IconizedButton>(Resource.Id.changeColorButton);
            // Color.ParseColor throws on an unparseable SelectedColor, and nothing here catches
            // it, so the entry needs a valid color before Initialize.
            this.SetSelectedColorInView();

            // header
            if (settingData.HeaderTextResource == 0)
            {
                // A HeaderTextResource of 0 is taken to mean no header text.
                this.headerTextView.Visibility = ViewStates.Gone;
            }
            else
            {
                 this.headerTextView.Text = this.mainActivity.GetString(settingData.HeaderTextResource);
            }

            // Change Color Button
            changeColorButton.Click += ChangeColorButton_Click;
            
        }

        private void ChangeColorButton_Click(object sender, System.EventArgs e)
        {
            // The picker starts from the entry's stored color, so reopening it shows the last
            // chosen value.
            this.colorPickerService.ShowColorPickerDialog(this.colorSettingData.InitialColorList, 
                this.colorSettingData.SelectedColor, 
                this.ColorSelectionChangeCallBack);
        }

        private void ColorSelectionChangeCallBack(string selectedColor)
        {
            // The data is updated before the callback runs, so the callback sees the entry already
            // holding the new color.
            this.colorSettingData.SelectedColor = selectedColor;
            this.SetSelectedColorInView();

            this.colorSettingData.CallbackFunction?.Invoke(this.colorSettingData.Id, selectedColor);
        }

        private void SetSelectedColorInView()
        {
            var selectedColor = Color.ParseColor(this.colorSettingData.SelectedColor);

            // A positive TextIconResource selects icon mode: the glyph text is tinted with the
            // color and the swatch is hidden. Otherwise the swatch is filled and the icon is
            // hidden.
            if (this.colorSettingData.TextIconResource > 0)
            {
                this.iconColorPalatte.Text = this.mainActivity.GetString(this.colorSettingData.TextIconResource);
                this.iconColorPalatte.SetTextColor(Color.ParseColor(this.colorSettingData.SelectedColor));
                this.selectedColorPalatte.Visibility = ViewStates.Gone;
            }
            else
            {
                this.selectedColorPalatte.SetBackgroundColor(Color.ParseColor(this.colorSettingData.SelectedColor));
                this.iconColorPalatte.Visibility = ViewStates.Gone;
            }
        }

        #endregion View Interactions
    }
}
