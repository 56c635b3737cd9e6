/*
 * Backs a searchable app list: the adapter shows FilteredApps as SearchViewAppControl rows, and
 * its nested filter rebuilds that list from a snapshot of the full list. PerformFiltering takes
 * the snapshot into OriginalApps on its first call, then returns either the whole snapshot for an
 * empty query or the apps accepted by Utilities.SearchAppsFilterPredicate. PublishResults converts
 * the wrapped Java objects back into App instances, replaces FilteredApps and notifies the list
 * view. Clicking a row forwards the click to the row control itself.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Utility;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using static Android.Widget.AdapterView;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    public class AppsFilterableAdapter : ArrayAdapter<App>, IFilterable, IOnItemClickListener
    {
        private readonly AppListFilter listFilter;
        /// <summary>
        /// Null until the first filtering pass; afterwards it holds the unfiltered apps that every
        /// query searches.
        /// </summary>
        private List<App> OriginalApps { get; set; }
        private List<App> FilteredApps { get; set; }

        public AppsFilterableAdapter(Context context, int resourceId, List<App> apps) : base(context, resourceId, apps)
        {
            listFilter = new AppListFilter(this);
            // FilteredApps starts as the same list object handed to the base ArrayAdapter.
            FilteredApps = apps;
        }

        public override View GetView(int position, View appView, ViewGroup parent)
        {
            // A position past the end is clamped to the last item; with an empty list it becomes
            // -1, the lookup below throws and the catch leaves app at its default.
            if (position >= FilteredApps.Count)
            {
                position = FilteredApps.Count - 1;
            }

            SearchViewAppControl searchViewAppControl;
            App app = default;
            try { app = FilteredApps[position]; } catch { }

            // A recycled row is refreshed with InitializeLight, while a new control created for
            // the owning MainActivity gets the full Initialize.
            if (appView != null)
            {
                searchViewAppControl = (SearchViewAppControl)appView;
                searchViewAppControl.InitializeLight(app, true);
            }
            else
            {
                searchViewAppControl = new SearchViewAppControl((MainActivity)Context);
                searchViewAppControl.Initialize(app, true);
            }

            appView = searchViewAppControl;

            return appView;
        }

        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            if (view is AppControlBase app)
            {
                app.OnClick(app);
            }
        }

        /// <summary>
        /// Count follows the filtered list, so the view asks only for rows that matched the last
        /// query.
        /// </summary>
        public override int Count => FilteredApps.Count;
        public override Android.Widget.Filter Filter => listFilter;

        public class AppListFilter : Android.Widget.Filter
        {
            private readonly AppsFilterableAdapter adapter;
            private readonly object lockObj = new object();

            public AppListFilter(AppsFilterableAdapter adapter)
            {
                this.adapter = adapter;
            }

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                FilterResults results = new FilterResults();

                try
                {
                    // Keep a copy of the original list on first filtering.
                    if (adapter.OriginalApps == null)
                    {
                        // Builds a new list element by element, so later replacement of
                        // FilteredApps leaves the snapshot unchanged.
                        lock (lockObj) { adapter.OriginalApps = adapter.FilteredApps.Select(t => t).ToList(); }
                    }

                    List<App> FilteredApps = new List<App>();

                    //  Search argument in on the original values.
                    if (constraint == null || constraint.Length() == 0)
                    {
                        lock (lockObj)
                        {
                            results.Values = Java.Lang.Object.FromArray(adapter.OriginalApps.Select(r => r.ToJavaObject()).ToArray());
                            results.Count = adapter.OriginalApps.Count;
                        }

                        return results; // return the original values and count when nothing is sent.
                    }
                    else
                    {
                        if (adapter.OriginalApps.Any())
                        {
                            // Otherwise each snapshot app is kept only if the predicate accepts it
                            // for the query text; an empty snapshot yields an empty result.
                            FilteredApps.AddRange(adapter.OriginalApps.Where(app => Utilities.SearchAppsFilterPredicate(app, 
                                constraint.ToString())));
                        }
                    }

                    results.Values = Java.Lang.Object.FromArray(FilteredApps.Select(r => r.ToJavaObject()).ToArray());
                    results.Count = FilteredApps.Count;
                }
                catch
                {
                    // If the exception comes before Values is set, the results carry no values,
                    // which PublishResults turns into an empty list.
                    constraint?.Dispose();
                }

                return results;
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                try
                {
                    using (Java.Lang.Object values = results.Values)
                        if (results.Values != null)
                        {
                            // Each Java object is unwrapped back into an App with ToNetObject,
                            // reversing the ToJavaObject wrapping done while filtering.
                            List<App> appList = values.ToArray<Java.Lang.Object>().Select(a => a.ToNetObject<App>()).ToList();
                            adapter.FilteredApps = appList.ToList();
                        }
                        else
                        {
                            adapter.FilteredApps = new List<App>();
                        }

                    // A non-empty result refreshes the rows; zero matches invalidates the data set
                    // instead.
                    if (results.Count > 0)
                    {
                        adapter.NotifyDataSetChanged();
                    }
                    else
                    {
                        adapter.NotifyDataSetInvalidated();
                    }
                }
                finally
                {
                    // Both the query sequence and the results object are disposed after
                    // publishing, whether or not it succeeded.
                    constraint?.Dispose();
                    results?.Dispose();
                }
            }
        }
    }
}
