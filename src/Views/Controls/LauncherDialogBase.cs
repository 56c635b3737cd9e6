/*
 * Base for the launcher's dialog fragments. On creation it takes the hosting MainActivity from the
 * fragment's context for subclasses, applies a frameless style and retains the instance. When the
 * view is destroyed it raises OnDestroyFragment and restores immersive full screen. Pausing
 * dismisses the dialog, and resuming reapplies immersive mode to the dialog's window.
 */
namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    using AndroidX.AppCompat.App;
    using Android.Content;
    using Android.OS;

    using Utility;

    using System;

    public abstract class LauncherDialogBase : AppCompatDialogFragment
    {
        protected MainActivity mainActivity;

        public event EventHandler OnDestroyFragment;

        public override void OnCreate(Bundle savedInstanceState)
        {
            {
                base.OnCreate(savedInstanceState);
                // The hosting context must be MainActivity, or this cast throws.
                this.mainActivity = (MainActivity)this.Context;
                this.SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNoFrame, 2131821015);
                this.RetainInstance = true;
            }
        }

        public override void OnDestroyView()
        {
            {
                if (this.Dialog != null && this.RetainInstance)
                {
                    this.Dialog.SetDismissMessage(null);
                }

                // Copying the event to a local keeps the null check and the invocation working on
                // the same handler list.
                EventHandler temp = this.OnDestroyFragment;
                if (temp != null)
                {
                    temp.Invoke(this, new EventArgs());
                }

                base.OnDestroyView();
                this.mainActivity.FullScreenImmersive();
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            this.Dismiss();
        }

        public override void OnResume()
        {
            {
                base.OnResume();
                if (this.Dialog != null)
                {
                    Utilities.FullScreenImmersive(this.mainActivity, this.Dialog.Window);
                }
            }
        }
    }
}
