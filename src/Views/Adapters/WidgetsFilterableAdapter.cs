/*
 * Lists widget previews for LauncherAppWidgetInfo items, with search by label or package name. The
 * first filter pass snapshots the unfiltered list into OriginalWidgetInfoList. Every later pass
 * builds its results from that snapshot and sends them as Java objects. PublishResults turns them
 * back into FilteredWidgetInfoList, which Count and GetView read.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Widgets;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Com.TalmeRex.Launcher.WinX.Widgets;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class WidgetsFilterableAdapter : ArrayAdapter<LauncherAppWidgetInfo>, IFilterable, AdapterView.IOnItemClickListener
    {
        private readonly AppListFilter listFilter;

        private IList<LauncherAppWidgetInfo> OriginalWidgetInfoList
        {
            get; set;
        }


        private IList<LauncherAppWidgetInfo> FilteredWidgetInfoList
        {
            get; set;
        }


        public WidgetsFilterableAdapter(Context context, int resourceId, IList<LauncherAppWidgetInfo> widgetInfoList) : base(context, resourceId, widgetInfoList)
        {
            this.listFilter = new AppListFilter(this);
            // OriginalWidgetInfoList stays null until the first filter pass copies this list.
            this.FilteredWidgetInfoList = widgetInfoList;

        }

        public override View GetView(int position, View appView, ViewGroup parent)
        {
            WidgetPreviewControl control;
            if (null != appView)
            {
                control = (WidgetPreviewControl)appView;
                // A recycled preview gets the lighter InitializeLight, while a new control gets
                // the full Initialize. Both read the filtered list, not the base adapter's items.
                control.InitializeLight(this.FilteredWidgetInfoList[position]);
            }
            else
            {
                // The adapter context must be a MainActivity, or this cast throws.
                control = new WidgetPreviewControl((MainActivity)Context);
                control.Initialize(this.FilteredWidgetInfoList[position]);
            }

            return control;
        }

        /// <summary>
        /// Only views that are an AppControlBase react to a click.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id) => (view as AppControlBase)?.OnClick(view);

        /// <summary>
        /// The count follows the filtered list, so the base adapter's own list does not decide how
        /// many rows are shown.
        /// </summary>
        public override int Count => this.FilteredWidgetInfoList.Count;

        public override Filter Filter => this.listFilter;

        public class AppListFilter : Filter
        {

            /// <summary>
            /// Adapter object
            /// </summary>
            private readonly WidgetsFilterableAdapter adapter;

            /// <summary>
            /// Lock object
            /// </summary>
            private readonly object lockObj = new object();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="adapter"></param>
            public AppListFilter(WidgetsFilterableAdapter adapter) => this.adapter = adapter;

            /// <summary>
            /// Perform filtering
            /// </summary>
            /// <param name="constraint"></param>
            /// <returns></returns>
            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                FilterResults returnResults = new FilterResults();
                try
                {
                    // The snapshot is taken once, as a shallow copy. Because PublishResults has
                    // not run yet at that point, it copies the list given to the constructor.
                    if(adapter.OriginalWidgetInfoList == null) //keep original list
                    {
                        lock (this.lockObj)
                            adapter.OriginalWidgetInfoList = adapter.FilteredWidgetInfoList.Select(t => t).ToList();
                    }

                    // An empty query returns the whole snapshot.
                    if (constraint == null || constraint.Length() == 0)
                    {
                        lock (this.lockObj)
                        {
                            returnResults.Values = FromArray(adapter.OriginalWidgetInfoList.Select(r => r.ToJavaObject()).ToArray());
                            returnResults.Count = adapter.OriginalWidgetInfoList.Count;
                        }
                    }
                    else
                    {
                        var itemlist = new List<LauncherAppWidgetInfo>();
                        if (adapter.OriginalWidgetInfoList.Any())
                            itemlist.AddRange(adapter.OriginalWidgetInfoList.Where(widgetInfo => {
                                // Labels are compared with current-culture case-insensitive rules,
                                // and package names with ordinal case-insensitive rules. Example:
                                // the query "clock" matches the label "World Clock", or any
                                // package name containing "Clock". A null label or package name
                                // throws, and the catch below leaves the results empty.
                                var matchFound = widgetInfo.Label.Contains(constraint.ToString(), StringComparison.CurrentCultureIgnoreCase) ||
                                                    widgetInfo.PackageName.Contains(constraint.ToString(), StringComparison.OrdinalIgnoreCase);
                                return matchFound;
                            }));

                        // Each match is wrapped with ToJavaObject and packed into a Java array,
                        // because FilterResults carries only Java objects.
                        returnResults.Values = FromArray(itemlist.Select(r => r.ToJavaObject()).ToArray());
                        returnResults.Count = itemlist.Count;
                    }
                }
                catch { }
                finally
                {
                    constraint?.Dispose();
                }
                return returnResults;
            }

            /// <summary>
            /// Publish results
            /// </summary>
            /// <param name="constraint"></param>
            /// <param name="results"></param>
            protected override void PublishResults(ICharSequence constraint, FilterResults results)
            {
                try
                {
                    using (var values = results.Values)
                    {
                        // With no values, including after an exception in PerformFiltering, the
                        // filtered list becomes empty.
                        if (results.Values != null)
                            adapter.FilteredWidgetInfoList = values.ToArray<Java.Lang.Object>().Select(a => a.ToNetObject<LauncherAppWidgetInfo>()).ToList();
                        else
                            adapter.FilteredWidgetInfoList = new List<LauncherAppWidgetInfo>();
                    }

                    // Zero matches invalidates the list instead of refreshing it.
                    if (results.Count > 0)
                        adapter.NotifyDataSetChanged();
                    else
                        adapter.NotifyDataSetInvalidated();
                }
                finally
                {
                    constraint?.Dispose();
                    results?.Dispose();
                }
            }
        }
    }
}
