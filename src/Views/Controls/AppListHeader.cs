/*
 * A header row for a group in the app list: Initialize fills in the label and wires its buttons,
 * tapping the label raises OnLabelButtonClicked, and for group 0 alone a clear button is shown
 * that raises OnClearButtonPressed. The child views must already be inflated, since Initialize
 * looks them up by id.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Google.Android.Material.Switch;
using JoanZapata.XamarinIconify;
using Com.TalmeRex.Launcher.WinX.Utility;
using View = Android.Views.View;
using ViewStates = Android.Views.ViewStates;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class AppListHeader : LinearLayout
    {
        public event EventHandler OnClearButtonPressed;
        public event EventHandler OnLabelButtonClicked;

        public AppListHeader(Context context) : base(context)
        {
           
        }

        public AppListHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
           
        }

        public AppListHeader(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            
        }

        protected AppListHeader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int GroupId { get; private set; }
        /// <summary>
        /// The context must be the MainActivity. Only group 0 shows and wires the clear button; any
        /// other group id hides it.
        /// </summary>
        public void Initialize(string label, int groupId)
        {
            MainActivity mainActivity = (MainActivity)Context;
            TextView appListLabelTextView = FindViewById<TextView>(Resource.Id.appListLabelTextView);
            appListLabelTextView.Text = label;
            Utilities.ConfigureAsyncButtonHandlers(appListLabelTextView, (MainActivity)Context, null, OnLabelClickAsync);
            this.GroupId = groupId;

            IconizedButton appClearTextView = FindViewById<IconizedButton>(Resource.Id.appClearButton);

            if (GroupId == 0)
            {
                appClearTextView.Visibility = ViewStates.Visible;
                Utilities.ConfigureAsyncButtonHandlers(appClearTextView, mainActivity, null, OnClearButtonClick);
            }
            else
            {
                appClearTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Matches the async handler signature that ConfigureAsyncButtonHandlers expects;
        /// Task.Delay(0) completes at once, and the arguments are not used.
        /// </summary>
        public async Task OnLabelClickAsync(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            OnLabelButtonClicked?.Invoke(this, new EventArgs());
        }

        public async Task OnClearButtonClick(MainActivity mainActivity, View button, int? ViewToOpen)
        {
            await Task.Delay(0);
            OnClearButtonPressed?.Invoke(this, new EventArgs());
        }

        public bool ShowClearButton
        {
            set
            {
            }
        }
    }
}
