/*
 * A settings row showing a key shortcut, its icon and a description, filled from custom XML
 * attributes. The attribute-taking constructors inflate the row and read the attributes into
 * fields, and OnFinishInflate then copies each value that was set into its child view. A row built
 * from a context alone reads no attributes, so nothing is applied.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JoanZapata.XamarinIconify.Widget;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class KeyboardSettingControl : RelativeLayout
    {
        private string shortcutFromAttr;
        private string descriptionFromAttr;
        private float iconSizeValueFromAttr;
        private string iconFromAttr;

        public KeyboardSettingControl(Context context) : base(context)
        {
            DrawViews(context);
        }

        public KeyboardSettingControl(Context context, IAttributeSet attrs) :base(context,attrs)
        {
            DrawViews(context);
            ReadAttributeValues(attrs);
        }

        public KeyboardSettingControl(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);  
            ReadAttributeValues(attrs);
        }

        protected KeyboardSettingControl(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Errors, such as a missing icon view, are swallowed.
        /// </summary>
        public string ShortcutIcon
        {
            set {
                try
                {
                    FindViewById<IconTextView>(Resource.Id.shortcutKeyIcon).Text = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// Applies the size read from the attributes, in pixels.
        /// </summary>
        public float IconTextSize
        {
            set {
                FindViewById<IconTextView>(Resource.Id.shortcutKeyIcon).SetTextSize(ComplexUnitType.Px, iconSizeValueFromAttr); 
            }
        }

        string description;
        /// <summary>
        /// The stored value changes only once the text view has been updated; if that throws, both
        /// stay as they were.
        /// </summary>
        public string Description
        {
            get => description;
            set {
                try
                {
                    FindViewById<TextView>(Resource.Id.textViewDescription).Text =  value;
                    description = value;
                }
                catch { }
            }
        }


        string Shortcut
        {
            set {
                try
                {
                    FindViewById<IconTextView>(Resource.Id.shortcutKey).Text = value;
                }
                catch
                { }
            }
        }

        private void DrawViews(Context context)
        {
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            layoutInflater.Inflate(Resource.Layout.layout_keyboard_setting_control, this);
        }

        /// <summary>
        /// The typed array is recycled in finally so it is released even if a read throws. A
        /// missing icon size reads as -1, which OnFinishInflate treats as not set.
        /// </summary>
        private void ReadAttributeValues(IAttributeSet attrs)
        {
            var arry = Context.ObtainStyledAttributes(attrs, Resource.Styleable.keyboard_setting, 0, 0);
            try
            {
                iconFromAttr = arry.GetString(Resource.Styleable.keyboard_setting_icon);
                shortcutFromAttr = arry.GetString(Resource.Styleable.keyboard_setting_shortcut);
                descriptionFromAttr = arry.GetString(Resource.Styleable.keyboard_setting_description);
                iconSizeValueFromAttr = arry.GetDimension(Resource.Styleable.keyboard_setting_icon_size, -1f);
            }
            finally
            {
                arry.Recycle();
            }
        }

        /// <summary>
        /// Only non-empty strings and a positive icon size are applied, so unset attributes leave
        /// the layout's defaults.
        /// </summary>
        protected override void OnFinishInflate()
        {
            if (!string.IsNullOrEmpty(shortcutFromAttr))
            {
                Shortcut = shortcutFromAttr;
            }
            if (!string.IsNullOrEmpty(descriptionFromAttr))
            {
                Description =descriptionFromAttr;
            }
            if (iconSizeValueFromAttr>0f)
            {
                IconTextSize = iconSizeValueFromAttr;
            }
            if (!string.IsNullOrEmpty(iconFromAttr))
            {
                ShortcutIcon = iconFromAttr;
            }
        } 
    }
}
