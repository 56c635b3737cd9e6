// Stand-in for AndroidX AppCompat, Fragment and Activity: the AppCompat activity (an Activity), fragments and
// dialog fragments shown as dialogs on the device's screen, AppCompat's AlertDialog and SwitchCompat.
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity { }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        private FragmentManager fragmentManager;

        public virtual FragmentManager SupportFragmentManager => fragmentManager ??= new FragmentManager(this);

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.Dispatch(f => f.OnPause());
        }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.Dispatch(f => f.OnResume());
        }
    }

    /// <summary>The fragments of an activity by tag.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly List<(string tag, Fragment fragment)> fragments = new List<(string, Fragment)>();

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        internal FragmentActivity Activity => activity;

        internal void Add(Fragment fragment, string tag) => fragments.Add((tag, fragment));

        internal void Remove(Fragment fragment) => fragments.RemoveAll(f => f.fragment == fragment);

        internal void Dispatch(Action<Fragment> action)
        {
            foreach (var (_, fragment) in fragments.ToList())
            {
                action(fragment);
            }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Context Context => Activity;

        public FragmentActivity Activity { get; internal set; }

        public bool RetainInstance { get; set; }

        public View View { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }

        public virtual void OnResume() { }

        public virtual void OnPause() { }

        public virtual void OnDestroyView() { }
    }

    /// <summary>A fragment shown as a dialog: Show creates it, puts its view on the screen and resumes it.</summary>
    public class DialogFragment : Fragment, IDialogInterface
    {
        public const int StyleNoFrame = 2;

        public Dialog Dialog { get; private set; }

        internal int Style { get; private set; }

        internal int Theme { get; private set; }

        public virtual void SetStyle(int style, int theme)
        {
            Style = style;
            Theme = theme;
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Context);

        public virtual void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            manager.Add(this, tag);
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            View = OnCreateView(LayoutInflater.From(Context), null, null);
            if (View != null)
            {
                Dialog.SetContentView(View);
                OnViewCreated(View, null);
            }
            Dialog.DismissEvent += (s, e) => OnDismiss(this);
            Dialog.Show();
            OnResume();
        }

        public virtual void Dismiss()
        {
            if (Dialog == null || !Dialog.IsShowing)
            {
                return;
            }
            Dialog.Dismiss();
            OnDestroyView();
            Activity?.SupportFragmentManager.Remove(this);
        }

        public virtual void OnDismiss(IDialogInterface dialog) { }

        void IDialogInterface.Dismiss() => Dismiss();
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : FragmentActivity { }

    public class AppCompatDialogFragment : DialogFragment { }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }

    /// <summary>A dialog of a title, a message and buttons, laid out as views the device can tap.</summary>
    public class AlertDialog : AppCompatDialog
    {
        private readonly LinearLayout content;

        private AlertDialog(Context context) : base(context)
        {
            content = new LinearLayout(context) { Orientation = Android.Widget.Orientation.Vertical };
            SetContentView(content);
        }

        internal override View ContentView => content;

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string title, message;
            private readonly List<(string text, EventHandler<DialogClickEventArgs> handler, int which)> buttons = new List<(string, EventHandler<DialogClickEventArgs>, int)>();
            private bool cancelable = true;

            public Builder(Context context) { this.context = context; }

            public virtual Builder SetTitle(int titleId) => SetTitle(context.GetString(titleId));

            public virtual Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public virtual Builder SetMessage(int messageId) => SetMessage(context.GetString(messageId));

            public virtual Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public virtual Builder SetCancelable(bool cancelable)
            {
                this.cancelable = cancelable;
                return this;
            }

            public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(context.GetString(textId), handler, -1);

            public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(context.GetString(textId), handler, -2);

            private Builder Button(string text, EventHandler<DialogClickEventArgs> handler, int which)
            {
                buttons.Add((text, handler, which));
                return this;
            }

            public virtual AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                dialog.SetTitle(title);
                dialog.SetCancelable(cancelable);
                if (title != null)
                {
                    dialog.content.AddView(new TextView(context) { Text = title });
                }
                if (message != null)
                {
                    dialog.content.AddView(new TextView(context) { Text = message });
                }
                foreach (var (text, handler, which) in buttons)
                {
                    var button = new Button(context) { Text = text };
                    button.Click += (s, e) =>
                    {
                        handler?.Invoke(dialog, new DialogClickEventArgs(which));
                        dialog.Dismiss();
                    };
                    dialog.content.AddView(button);
                }
                return dialog;
            }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context) { }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }
}
