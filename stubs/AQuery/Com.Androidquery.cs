// Stand-in for AQuery (Com.Androidquery): only the list-scrolling check ShouldDelay.

using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;

namespace Com.Androidquery
{
    public partial class AQuery : Java.Lang.Object
    {
        public const int ScrollStateFling = 2;

        // AQuery learns a list's scroll state by listening to it; here the device or a test reports it.
        private static readonly ConditionalWeakTable<ViewGroup, StrongBox<int>> scrollStates = new ConditionalWeakTable<ViewGroup, StrongBox<int>>();

        public AQuery(Activity act, View root) { }
        public AQuery(View root) { }

        /// <summary>Group item of an expandable list (or an item of a plain list): see the other overload.</summary>
        public virtual bool ShouldDelay(int groupPosition, bool isExpanded, View convertView, ViewGroup parent, string url)
            => ShouldDelay(parent, url);

        /// <summary>
        /// AQuery's rule: delay loading the url's resource only while the list (parent) is flinging and the
        /// resource is not already in memory. No url, no known scroll state, idle or touch-scrolling: no delay.
        /// Nothing is ever held in memory here (this stand-in loads nothing), so only the scroll state decides.
        /// </summary>
        public virtual bool ShouldDelay(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent, string url)
            => ShouldDelay(parent, url);

        private static bool ShouldDelay(ViewGroup parent, string url)
        {
            if (string.IsNullOrEmpty(url) || parent == null) return false;
            return scrollStates.TryGetValue(parent, out var state) && state.Value == ScrollStateFling;
        }
    }
}
