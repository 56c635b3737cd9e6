/*
 * Feeds an ExpandableListView with launcher apps split into groups: an optional fresh-apps group,
 * then an optional recently-used group, then one group for each leading character of the app
 * label, in the order "#", A–Z, "~". The update methods rebuild the three parallel Original* lists
 * under listsLock, point the Filtered* lists at those same instances, and then notify the list,
 * which expands every group again and raises DatSetChanged. The nested AppListFilter builds
 * narrowed copies on the filter worker thread under the same lock, and its PublishResults swaps
 * them into Filtered*. The view getters read only the Filtered* lists. Clicks on header buttons
 * are raised again as adapter events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Com.TalmeRex.Launcher.WinX.Data.App;
using Com.TalmeRex.Launcher.WinX.Views.Controls;
using Com.TalmeRex.Launcher.WinX.Utility;
using static Android.Widget.Filter;
using Java.Lang;
using Com.Androidquery;
using System.Text.RegularExpressions;

namespace Com.TalmeRex.Launcher.WinX.Views.Adapters
{
    /// <summary>
    /// Besides supplying views, the adapter acts as the group and child click listener, so it can
    /// decide how taps on headers and rows behave.
    /// </summary>
    public class AppExpandableListAdapter : BaseExpandableListAdapter, ExpandableListView.IOnGroupClickListener, ExpandableListView.IOnChildClickListener, IFilterable
    {
        /// <summary>
        /// Ids 0 and 1 belong to the fresh and recent groups. GroupAllApps numbers the letter
        /// groups from 2 upward, so no two groups share an id.
        /// </summary>
        public const int UpdatedAppsGroupId = 0;

        private const int RecentAppsGroupId = 1;

        private const int AllAppsGroupId = 2;

        /// <summary>
        /// Sets the order of the letter groups. Every key that GetStartCharOfWord can return
        /// appears in this string, so no app is left out of a group.
        /// </summary>
        private const string AtoZ = "#ABCDEFGHIJKLMNOPQRSTUVWXYZ~";
        /// <summary>
        /// Main activity
        /// </summary>
        private readonly MainActivity mainActivity;
        /// <summary>
        /// Parent List View
        /// </summary>
        private readonly ExpandableListView parentListView;

        /// <summary>
        /// The same instance is exposed through both the public Filter property and the explicit
        /// IFilterable.Filter.
        /// </summary>
        private readonly AppListFilter listFilter;

        /// <summary>
        /// Only the first character of a label is tested, and only against ASCII letters, so a
        /// label such as "Éclair" falls into the "~" group.
        /// </summary>
        private readonly Regex alphabetsRegex;

        private readonly Regex numbersRegex;

        /// <summary>
        /// Guards the original lists against the filter's worker thread
        /// </summary>
        private readonly object listsLock = new object();

        /// <summary>
        /// On fresh apps list is cleared by pressing the button on header
        /// </summary>
        public event EventHandler OnFreshAppsClearButtonPressed;

        /// <summary>
        /// Raised when the label button on any group header is clicked.
        /// </summary>
        public event EventHandler OnLabelButtonPressed;

        /// <summary>
        /// Raised after every NotifyDataSetChanged, including the one that follows a published
        /// filter result.
        /// </summary>
        public event EventHandler DatSetChanged;

        /// <summary>
        /// Stays null until UpdateAllLists first runs. Index i in this list, in OriginalGroupNames
        /// and in OriginalGroupIds always describes the same group.
        /// </summary>
        private List<List<App>> OriginalApps
        {
            get; set;
        }

        /// <summary>
        /// Holds the localized header text for the fresh and recent groups, and a single character
        /// for each letter group. The instance is cleared and refilled, not replaced.
        /// </summary>
        public List<string> OriginalGroupNames
        {
            get; private set;
        }

        private List<int> OriginalGroupIds
        {
            get; set;
        }

        /// <summary>
        /// Either these are the very Original* instances (no search, or just after an update) or
        /// they are new lists built by the filter. Every view getter reads from these lists.
        /// </summary>
        private List<List<App>> FilteredApps
        {
            get; set;
        }

        public List<string> FilteredGroupNames
        {
            get; private set;
        }

        private List<int> FilteredGroupIds
        {
            get; set;
        }

        /// <summary>
        /// Returns the same AppListFilter as the explicit IFilterable.Filter.
        /// </summary>
        public new Filter Filter { get { return listFilter; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public AppExpandableListAdapter(Context context, ExpandableListView parentListView)
        {
            // The context must be a MainActivity, or this cast throws InvalidCastException.
            this.mainActivity = (MainActivity)context;
            this.OriginalGroupNames = new List<string>();
            // Until the first update, the filtered lists point at the empty original lists, so
            // GroupCount returns 0 instead of failing on null.
            this.FilteredGroupNames = OriginalGroupNames;
            this.OriginalGroupIds = new List<int>();
            this.FilteredGroupIds = OriginalGroupIds;
            this.parentListView = parentListView;

            this.listFilter = new AppListFilter(this);

            this.alphabetsRegex = new Regex("^[a-zA-Z]");
            this.numbersRegex = new Regex("^[0-9]");
        }

        /// <summary>
        /// Rebuilds every group in the order fresh, recent, letters. A null or empty list leaves
        /// its group out. The caller's lists are stored by reference, not copied.
        /// </summary>
        internal void UpdateAllLists(List<App> allApps, List<App> recentlyUsedApps, List<App> updatedApps)
        {
            // The list is told its current data is invalid before the shared lists are changed.
            NotifyDataSetInvalidated();

            lock (listsLock)
            {
                // The outer list is new, while the names and ids are cleared in place, so the
                // three lists start empty together.
                OriginalApps = new List<List<App>>();
                OriginalGroupNames.Clear();
                OriginalGroupIds.Clear();

                if (updatedApps != null && updatedApps.Count > 0)
                {
                    OriginalGroupIds.Add(UpdatedAppsGroupId);
                    OriginalApps.Add(updatedApps);
                    OriginalGroupNames.Add(mainActivity.GetString(Resource.String.list_header_fresh_apps));
                }

                if (recentlyUsedApps != null && recentlyUsedApps.Count > 0)
                {
                    OriginalGroupIds.Add(RecentAppsGroupId);
                    OriginalApps.Add(recentlyUsedApps);
                    OriginalGroupNames.Add(mainActivity.GetString(Resource.String.list_header_recently_used_apps));
                }

                if (allApps != null && allApps.Count > 0)
                {
                    GroupAllApps(allApps, true);
                }


                // Any active search is dropped, and the list shows all groups again.
                FilteredApps = OriginalApps;
                FilteredGroupNames = OriginalGroupNames;
                FilteredGroupIds = OriginalGroupIds;
            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// A null argument changes no group and skips NotifyDataSetChanged after the invalidation.
        /// An empty list removes the recent group, and a non-empty one adds or refreshes it.
        /// </summary>
        internal void UpdateRecentlyUsedApps(List<App> recentlyUsedApps)
        {
            NotifyDataSetInvalidated();

            if (recentlyUsedApps != null)
            {
                lock (listsLock)
                {
                    var recentListGroupIndex = OriginalGroupIds.IndexOf(RecentAppsGroupId);
                    var freshListGroupItem = OriginalGroupIds.IndexOf(UpdatedAppsGroupId);

                    if (recentListGroupIndex == -1)
                    {
                        if (recentlyUsedApps.Count > 0)
                        {
                            // The recent group always sits right after the fresh group. For
                            // example, with ids [0, 2, 3] it is inserted at index 1, and with ids
                            // [2, 3] at index 0.
                            var index = freshListGroupItem == -1 ? 0 : 1;
                            OriginalApps.Insert(index, recentlyUsedApps);
                            OriginalGroupNames.Insert(index, mainActivity.GetString(Resource.String.list_header_recently_used_apps));
                            OriginalGroupIds.Insert(index, RecentAppsGroupId);
                        }
                    }
                    else
                    {
                        if (recentlyUsedApps.Count > 0)
                        {
                            // The stored group list is cleared and refilled in place. This is the
                            // list passed in earlier, possibly the caller's own instance.
                            var recentAppListItem = OriginalApps[recentListGroupIndex];
                            recentAppListItem.Clear();
                            recentAppListItem.AddRange(recentlyUsedApps);
                        }
                        else
                        {
                            // All three parallel lists lose the same index, so they stay aligned.
                            OriginalGroupNames.RemoveAt(recentListGroupIndex);
                            OriginalGroupIds.RemoveAt(recentListGroupIndex);
                            OriginalApps.RemoveAt(recentListGroupIndex);
                        }
                    }

                    // Any active search is dropped here as well.
                    FilteredApps = OriginalApps;
                    FilteredGroupNames = OriginalGroupNames;
                    FilteredGroupIds = OriginalGroupIds;
                }
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// After the base notification, every group is expanded so that new groups appear open, and
        /// then DatSetChanged is raised.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
            this.ExpandAllGroupsOnPopulate();

            this.DatSetChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Removes the fresh group if it exists. Either way, the filtered lists are reset, which
        /// clears any active search.
        /// </summary>
        internal void RemoveFreshApps()
        {
            NotifyDataSetInvalidated();

            lock (listsLock)
            {
                var freshListGroupItem = OriginalGroupIds.IndexOf(UpdatedAppsGroupId);
                if (freshListGroupItem > -1)
                {
                    OriginalGroupNames.RemoveAt(freshListGroupItem);
                    OriginalGroupIds.RemoveAt(freshListGroupItem);
                    OriginalApps.RemoveAt(freshListGroupItem);
                }

                FilteredApps = OriginalApps;
                FilteredGroupNames = OriginalGroupNames;
                FilteredGroupIds = OriginalGroupIds;
            }
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Group all the apps
        /// </summary>
        /// <param name="allApps"></param>
        private void GroupAllApps(List<App> allApps, bool newCreate)
        {
            // Apps are bucketed by their first-character key. Within a bucket, apps keep their
            // input order.
            Dictionary<string, List<App>> dict = new Dictionary<string, List<App>>();

            foreach (App app in allApps)
            {
                var key = GetStartCharOfWord(app.Label);
                if (dict.ContainsKey(key))
                {
                    dict[key].Add(app);
                }
                else
                {
                    var appList = new List<App> { app };
                    dict.Add(key, appList);
                }
            }

            // Example: labels "Maps", "mail", "2048" and "Éclair" give the keys M, M, # and ~.
            // Walking AtoZ adds the groups "#", "M" and "~" with ids 2, 3 and 4.
            int groupId = AllAppsGroupId;
            for (int i = 0; i < AtoZ.Length; i++)
            {
                string key = $"{AtoZ[i]}";
                if (dict.ContainsKey(key))
                {
                    OriginalGroupIds.Add(groupId++);
                    List<App> value = dict[key];
                    OriginalApps.Add(value);
                    OriginalGroupNames.Add(key);
                }
            }
        }

        /// <summary>
        /// Get the start char of word
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private string GetStartCharOfWord(string word)
        {
            // A null label throws inside the try, and the exception is swallowed, so the label
            // lands in "~". An empty label also gets "~".
            try
            {
                if (word.Length > 0)
                {
                    var firstChar = $"{word[0]}";
                    // Example: "zoom" gives "Z", "9gag" gives "#", and "_tool" gives "~".
                    if (alphabetsRegex.IsMatch(firstChar)) return firstChar.ToUpperInvariant();
                    if (numbersRegex.IsMatch(firstChar)) return "#";
                }
            }
            catch { }
            return "~";
        }
        /// <summary>
        /// Groups count
        /// </summary>
        public override int GroupCount
        {
            get
            {
                // The group count is taken from the names list, so that list governs how many
                // groups the list asks for.
                return FilteredGroupNames.Count;
            }
        }


        /// <summary>
        /// Child id
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are positions within a group, so children in different groups share ids.
            return childPosition;
        }

        /// <summary>
        /// Has stable id
        /// </summary>
        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        Filter IFilterable.Filter => listFilter;

        /// <summary>
        /// get child
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <param name="childPosition"></param>
        /// <returns></returns>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Get children count
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <returns></returns>
        public override int GetChildrenCount(int groupPosition)
        {
            // A group position out of range yields 0 children instead of throwing.
            return FilteredApps != null && FilteredApps.Count > groupPosition ? FilteredApps[groupPosition].Count : 0;
        }

        /// <summary>
        /// Ge ta child view
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <param name="childPosition"></param>
        /// <param name="isLastChild"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // Both indexes are expected to be valid for the current filtered lists.
            var app = FilteredApps[groupPosition][childPosition];
            var loadIconsDirectly = mainActivity.LauncherSettings.NoLazyLoadStartViewIcons;
            Log.Debug("Robin", "Initializing app " + app.Name);
            // A recycled row gets the lighter InitializeLight, while a new control gets the full
            // Initialize.
            StartViewAppControl control;
            if (null != convertView)
            {
                control = (StartViewAppControl)convertView;
                control.InitializeLight(app, loadIconsDirectly);
            }
            else
            {
                control = new StartViewAppControl(mainActivity);
                control.Initialize(app, loadIconsDirectly);
            }

            // When icons are lazy-loaded, the asynchronous icon load starts only if AQuery's
            // ShouldDelay does not ask to postpone it.
            if (!loadIconsDirectly && !new AQuery(control).ShouldDelay(groupPosition, childPosition, false, control, parent, "some dummy url"))
                control.LoadImageAsync(app);

            // The recent flag is set by group id, not position, because the recent group moves
            // between index 0 and 1 depending on the fresh group.
            control.IsRecentlyUsedApp = GetGroupId(groupPosition) == RecentAppsGroupId;

            return control;
        }

        /// <summary>
        /// Get group
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <returns></returns>
        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        /// <summary>
        /// Group id by position
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <returns></returns>
        public override long GetGroupId(int groupPosition)
        {
            // An out-of-range position falls back to 0, the same value as UpdatedAppsGroupId.
            return FilteredGroupIds.Count > groupPosition ? FilteredGroupIds[groupPosition] : 0;
        }

        /// <summary>
        /// Get group view
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <param name="isExpanded"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            AppListHeader control = null;

            if (convertView != null)
            {
                control = (AppListHeader)convertView;
            }
            else
            {
                // The root of the app_list_header layout must be an AppListHeader, or this cast
                // fails.
                View inflatedView = ((LayoutInflater)mainActivity.GetSystemService("layout_inflater")).Inflate(Resource.Layout.app_list_header, null, false);
                control = (AppListHeader)inflatedView;
            }

            control.Initialize(FilteredGroupNames[groupPosition], (int)GetGroupId(groupPosition));
            // Removing a handler before adding it keeps exactly one subscription on a header, even
            // when the view is recycled many times.
            control.OnClearButtonPressed -= AppListHeader_OnClearButtonPressed;
            control.OnClearButtonPressed += AppListHeader_OnClearButtonPressed;

            control.OnLabelButtonClicked -= AppHeaderControl_OnLabelButtonClicked;
            control.OnLabelButtonClicked += AppHeaderControl_OnLabelButtonClicked;
            return control;
        }

        /// <summary>
        /// Raises the event again with the adapter as sender, so the header that was clicked is not
        /// passed on.
        /// </summary>
        private void AppHeaderControl_OnLabelButtonClicked(object sender, EventArgs e)
        {
            this.OnLabelButtonPressed?.Invoke(this, new EventArgs());
        }

        private void AppListHeader_OnClearButtonPressed(object sender, EventArgs e)
        {
            this.OnFreshAppsClearButtonPressed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Is child selectable
        /// </summary>
        /// <param name="groupPosition"></param>
        /// <param name="childPosition"></param>
        /// <returns></returns>
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Returning true consumes the click, so a tap on a header does not collapse its group.
        /// Groups therefore stay open as ExpandAllGroupsOnPopulate leaves them.
        /// </summary>
        public bool OnGroupClick(ExpandableListView parent, View clickedView, int groupPosition, long id)
        {
            return true;
        }

        /// <summary>
        /// Child is click
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="clickedView"></param>
        /// <param name="groupPosition"></param>
        /// <param name="childPosition"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool OnChildClick(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
        {
            (clickedView as AppControlBase)?.OnClick(clickedView);
            // The click is consumed whether or not the view is an AppControlBase.
            return true;
        }

        /// <summary>
        /// Expands each group from 0 to GroupCount - 1. It runs after every NotifyDataSetChanged on
        /// this adapter.
        /// </summary>
        private void ExpandAllGroupsOnPopulate()
        {
            var groupCount = this.GroupCount;
            for (var i = 0; i < groupCount; i++)
                this.parentListView.ExpandGroup(i);
        }

        /// <summary>
        /// Filter class
        /// </summary>
        public class AppListFilter : Filter
        {
            /// <summary>
            /// Adapter object
            /// </summary>
            private readonly AppExpandableListAdapter adapter;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="adapter"></param>
            public AppListFilter(AppExpandableListAdapter adapter) => this.adapter = adapter;

            /// <summary>
            /// Perform filtering
            /// </summary>
            /// <param name="constraint"></param>
            /// <returns></returns>
            protected override FilterResults PerformFiltering(ICharSequence constraint)
            {
                // PerformFiltering runs on the Filter's worker thread, so the original lists are
                // read only while listsLock is held.
                FilterResults returnResults = new FilterResults();
                try
                {
                    List<List<App>> returnedApps = null;
                    List<string> returnedGroupNames = null;
                    List<int> returnedGroupIds = null;
                    
                    // An empty query returns the original instances themselves, not copies.
                    if (constraint == null || constraint.Length() == 0)
                    {
                        lock (adapter.listsLock)
                        {
                            returnedApps = adapter.OriginalApps;
                            returnedGroupNames = adapter.OriginalGroupNames;
                            returnedGroupIds = adapter.OriginalGroupIds;
                        }
                    }
                    else
                    {
                        lock (adapter.listsLock)
                        {
                            // If OriginalApps is empty, the results stay null, and PublishResults
                            // then only invalidates. Before the first update, OriginalApps is
                            // null, and the exception this throws is swallowed below.
                            if (adapter.OriginalApps.Any())
                            {
                                returnedApps = new List<List<App>>();
                                returnedGroupNames = new List<string>();
                                returnedGroupIds = new List<int>();
                                for (int i = 0; i < adapter.OriginalApps.Count; i++)
                                {
                                    // Groups with no match are dropped, and names and ids are
                                    // copied at the same index. Example: if one app in "M" passes
                                    // and none in "#" does, the result holds only "M" with that
                                    // one app and its original id.
                                    var apps = adapter.OriginalApps[i].Where(app => Utilities.SearchAppsFilterPredicate(app, constraint.ToString()));
                                    if (apps.Any())
                                    {
                                        returnedApps.Add(apps.ToList());
                                        returnedGroupNames.Add(adapter.OriginalGroupNames[i]);
                                        returnedGroupIds.Add(adapter.OriginalGroupIds[i]);
                                    }
                                }
                            }
                        }
                    }
                    
                    if (returnedApps != null && returnedGroupNames != null)
                    {
                        FilteredResultData res = new FilteredResultData();
                        res.FilteredApps = returnedApps;
                        res.FilteredGroupNames = returnedGroupNames;
                        res.FilteredGroupIds = returnedGroupIds;

                        // FilterResults.Values must be a Java object, so the three lists are
                        // wrapped as one FilteredResultData. Count is the number of groups, not of
                        // apps.
                        returnResults.Values = res.ToJavaObject();
                        returnResults.Count = returnedApps.Count;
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
                    FilteredResultData filteredResultData = null;
                    // The Java wrapper is disposed once it has been converted back to .NET data.
                    using (var javaObject = results.Values)
                    {
                        if (javaObject != null)
                            filteredResultData = javaObject.ToNetObject<FilteredResultData>();
                    }

                    
                    
                    // Without data, the previous filtered lists stay in place and the list is only
                    // invalidated. A result with zero groups still counts as data.
                    if (filteredResultData != null)
                    {
                        adapter.FilteredApps = filteredResultData.FilteredApps;
                        adapter.FilteredGroupNames = filteredResultData.FilteredGroupNames;
                        adapter.FilteredGroupIds = filteredResultData.FilteredGroupIds;
                        adapter.NotifyDataSetChanged();
                    }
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

    /// <summary>
    /// Carries the three parallel filtered lists from PerformFiltering to PublishResults through
    /// one Java object.
    /// </summary>
    public class FilteredResultData
    {
        public List<List<App>> FilteredApps
        {
            get; set;
        }

        public List<string> FilteredGroupNames
        {
            get; set;
        }

        public List<int> FilteredGroupIds
        {
            get; set;
        }
    }
}
