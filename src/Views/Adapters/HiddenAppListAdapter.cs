/*
 * Shows a flat list of hidden apps, building one HiddenAppControl per entry and reusing row views
 * handed back by the list. Item clicks are forwarded to the row control's own OnClick.
 */
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class HiddenAppListAdapter: ArrayAdapter<App>, AdapterView.IOnItemClickListener
    {
        /// <summary>
        /// Main activity
        /// </summary>
        private readonly MainActivity mainActivity;

        /// <summary>
        /// Apps list
        /// </summary>
        public List<App> Apps
        {
            get; private set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public HiddenAppListAdapter(Android.Content.Context context, int resourceId, List<App> apps) : base(context, resourceId, apps)
        {
            // The context must be a MainActivity, or this cast throws.
            this.mainActivity = (MainActivity)context;
            this.Apps = apps;
        }

        public override int Count
        {
            get
            {
                // Count is read from Apps, the same list given to the base adapter.
                return Apps.Count;
            }
        }


        public override View GetView(int position, View appView, ViewGroup parent)
        {
            // A recycled view is reused. For a position outside Apps, the control is returned
            // without being initialized.
            var control = appView == null ? new HiddenAppControl(mainActivity) : (HiddenAppControl)appView;

            if (Apps != null && position < Apps.Count)
            {
                var app = Apps[position];
                control.Initialize(app, true);
            }

            return control;
        }

        /// <summary>
        /// On item click
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="view"></param>
        /// <param name="position"></param>
        /// <param name="id"></param>
        public void OnItemClick(AdapterView parent, View view, int position, long id) => (view as DesktopAppControlBase)?.OnClick(view);


    }
}
