// Stand-in for Mono.Android (.NET for Android): the platform and the device.
#pragma warning disable CS0067, CS0108, CS0114

using System;
using System.Collections.Generic;
using System.Threading;
using Android;
using Android.App;
using Android.App.Admin;
using Android.AppWidgets;
using Android.Appwidget;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware.Fingerprints;
using Android.Media;
using Android.Media.Session;
using Android.Net;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Security.Keystore;
using Android.Service.Notification;
using Android.Telephony;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Java.IO;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Net;
using Java.Security;
using Java.Util;
using Javax.Crypto;

namespace Android.Widget
{
    public partial class AbsSeekBar : ProgressBar { }
    public partial class Button : TextView { }
    public partial interface IExpandableListAdapter : IAdapter { }
    public partial interface ISpinnerAdapter : IAdapter { }
    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView() { }
        public partial class LayoutParams : ViewGroup.LayoutParams
        {
            protected LayoutParams() { }
            public LayoutParams(int w, int h) { }
        }
    }
    public abstract partial class AdapterView : ViewGroup
    {
        protected AdapterView() { }
        public AdapterView.IOnItemClickListener OnItemClickListener { get; set; }
        public virtual int FirstVisiblePosition { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public partial interface IOnItemClickListener : IJavaObject
        {
            public void OnItemClick(AdapterView parent, View view, int position, long id);
        }
        public partial class ItemClickEventArgs : EventArgs
        {
            protected ItemClickEventArgs() { }
            public View View { get; set; }
        }
    }
    public partial class ArrayAdapter : BaseAdapter, IFilterable
    {
        protected ArrayAdapter() { }
        public Context Context { get; set; }
        public virtual int Count { get; set; }
        public virtual Filter Filter { get; set; }
        public virtual View GetView(int position, View convertView, ViewGroup parent) => default;
    }
    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        protected ArrayAdapter() { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { }
    }
    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        protected BaseAdapter() { }
        public virtual int Count { get; set; }
        public virtual Java.Lang.Object GetItem(int position) => default;
        public virtual View GetView(int position, View convertView, ViewGroup parent) => default;
        public virtual long GetItemId(int position) => default;
        public virtual void NotifyDataSetChanged() { }
        public virtual void NotifyDataSetInvalidated() { }
    }
    public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        protected BaseExpandableListAdapter() { }
        public virtual bool HasStableIds { get; set; }
        public virtual int GroupCount { get; set; }
        public virtual Java.Lang.Object GetChild(int groupPosition, int childPosition) => default;
        public virtual Java.Lang.Object GetGroup(int groupPosition) => default;
        public virtual View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent) => default;
        public virtual View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent) => default;
        public virtual bool IsChildSelectable(int groupPosition, int childPosition) => default;
        public virtual int GetChildrenCount(int groupPosition) => default;
        public virtual long GetChildId(int groupPosition, int childPosition) => default;
        public virtual long GetGroupId(int groupPosition) => default;
        public virtual void NotifyDataSetChanged() { }
        public virtual void NotifyDataSetInvalidated() { }
    }
    public partial class CheckBox : CompoundButton
    {
        protected CheckBox() { }
    }
    public abstract partial class CompoundButton : Button
    {
        protected CompoundButton() { }
        public virtual bool Checked { get; set; }
        public event EventHandler<CompoundButton.CheckedChangeEventArgs> CheckedChange;
        public partial class CheckedChangeEventArgs : EventArgs
        {
            protected CheckedChangeEventArgs() { }
            public bool IsChecked { get; set; }
        }
    }
    public partial class EditText : TextView
    {
        protected EditText() { }
        public virtual void SetOnEditorActionListener(TextView.IOnEditorActionListener l) { }
    }
    public partial class ExpandableListView : ListView
    {
        protected ExpandableListView() { }
        public virtual bool ExpandGroup(int groupPos) => default;
        public virtual void SetAdapter(IExpandableListAdapter adapter) { }
        public virtual void SetOnChildClickListener(ExpandableListView.IOnChildClickListener onChildClickListener) { }
        public virtual void SetOnGroupClickListener(ExpandableListView.IOnGroupClickListener onGroupClickListener) { }
        public virtual void SetSelectedGroup(int groupPosition) { }
        public partial interface IOnChildClickListener : IJavaObject
        {
            public bool OnChildClick(ExpandableListView parent, View v, int groupPosition, int childPosition, long id);
        }
        public partial interface IOnGroupClickListener : IJavaObject
        {
            public bool OnGroupClick(ExpandableListView parent, View v, int groupPosition, long id);
        }
    }
    public abstract partial class Filter : Java.Lang.Object
    {
        protected Filter() { }
        protected virtual Filter.FilterResults PerformFiltering(ICharSequence constraint) => default;
        protected virtual void PublishResults(ICharSequence constraint, Filter.FilterResults results) { }
        public void InvokeFilter(string constraint) { }
        public partial class FilterResults : Java.Lang.Object
        {
            public FilterResults() { }
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
    public partial class FrameLayout : ViewGroup
    {
        protected FrameLayout() { }
        public FrameLayout(Context context) { }
        public partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            protected LayoutParams() { }
            public LayoutParams(int width, int height) { }
        }
    }
    public partial class GridLayout : ViewGroup
    {
        protected GridLayout() { }
        public partial class Spec : Java.Lang.Object { }
        public virtual int ColumnCount { get; set; }
        public static GridLayout.Spec InvokeSpec(int start) => default;
        public partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            protected LayoutParams() { }
            public GridLayout.Spec ColumnSpec { get; set; }
            public GridLayout.Spec RowSpec { get; set; }
        }
    }
    public partial class HorizontalScrollView : FrameLayout
    {
        protected HorizontalScrollView() { }
        public virtual bool FullScroll(FocusSearchDirection direction) => default;
    }
    public partial interface IFilterable : IJavaObject
    {
        public Filter Filter { get; }
    }
    public partial class ImageView : View
    {
        protected ImageView() { }
        public ImageView(Context context) { }
        public virtual Drawable Drawable { get; set; }
        public virtual void SetImageBitmap(Bitmap bm) { }
        public virtual void SetImageDrawable(Drawable drawable) { }
        public virtual void SetImageResource(int resId) { }
        public virtual void SetScaleType(ImageView.ScaleType scaleType) { }
        public partial class ScaleType : Java.Lang.Object
        {
            protected ScaleType() { }
            public static ImageView.ScaleType CenterInside { get; set; }
            public static ImageView.ScaleType FitXy { get; set; }
        }
    }
    public enum LayoutRules
    {
        AlignParentBottom = 12,
        AlignParentLeft = 9,
        AlignParentRight = 11,
        AlignParentTop = 10,
    }
    public partial class LinearLayout : ViewGroup
    {
        protected LinearLayout() { }
        protected LinearLayout(nint javaReference, JniHandleOwnership transfer) { }
        public LinearLayout(Context context) { }
        public LinearLayout(Context context, IAttributeSet attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) { }
        public virtual Android.Widget.Orientation Orientation { get; set; }
        public virtual void SetGravity(GravityFlags gravity) { }
        public partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            protected LayoutParams() { }
            public LayoutParams(int width, int height) { }
        }
    }
    public partial class ListView : AbsListView
    {
        protected ListView() { }
        public virtual IListAdapter Adapter { get; set; }
        public virtual void AddFooterView(View v) { }
        public virtual void SetSelectionFromTop(int position, int y) { }
    }
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }
    public partial class PopupWindow : Java.Lang.Object
    {
        protected PopupWindow() { }
        public PopupWindow(View contentView) { }
        public virtual bool OutsideTouchable { get; set; }
        public virtual bool Touchable { get; set; }
        public virtual int AnimationStyle { get; set; }
        public virtual int Height { get; set; }
        public virtual int Width { get; set; }
        public virtual void Dismiss() { }
        public virtual void SetBackgroundDrawable(Drawable background) { }
        public virtual void ShowAsDropDown(View anchor) { }
    }
    public partial class ProgressBar : View
    {
        protected ProgressBar() { }
        public virtual bool Indeterminate { get; set; }
        public virtual int Max { get; set; }
        public virtual int Progress { get; set; }
    }
    public partial class RadioButton : CompoundButton
    {
        protected RadioButton() { }
        public RadioButton(Context context) { }
    }
    public partial class RadioGroup : LinearLayout
    {
        protected RadioGroup() { }
    }
    public partial class RelativeLayout : ViewGroup
    {
        protected RelativeLayout() { }
        protected RelativeLayout(nint javaReference, JniHandleOwnership transfer) { }
        public RelativeLayout(Context context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) { }
        public partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            protected LayoutParams() { }
            public LayoutParams(int width, int height) { }
            public virtual void AddRule(LayoutRules verb) { }
        }
    }
    public partial class RemoteViews : Java.Lang.Object, IParcelable
    {
        protected RemoteViews() { }
        public virtual View Apply(Context context, ViewGroup parent) => default;
    }
    public partial class ScrollView : FrameLayout
    {
        protected ScrollView() { }
    }
    public partial class SearchView : LinearLayout
    {
        protected SearchView() { }
        public virtual void SetOnQueryTextListener(SearchView.IOnQueryTextListener listener) { }
        public virtual void SetQuery(string query, bool submit) { }
        public partial interface IOnQueryTextListener : IJavaObject
        {
            public bool OnQueryTextChange(string newText);
            public bool OnQueryTextSubmit(string query);
        }
    }
    public partial class SeekBar : AbsSeekBar
    {
        protected SeekBar() { }
        public event EventHandler<SeekBar.ProgressChangedEventArgs> ProgressChanged;
        public partial class ProgressChangedEventArgs : EventArgs
        {
            protected ProgressChangedEventArgs() { }
            public int Progress { get; set; }
        }
    }
    public partial class TextView : View
    {
        protected TextView() { }
        public TextView(Context context) { }
        public TextView(Context context, IAttributeSet attrs) { }
        public virtual string Text { get; set; }
        public virtual GravityFlags Gravity { get; set; }
        public virtual TextUtils.TruncateAt Ellipsize { get; set; }
        public virtual float TextSize { get; set; }
        public virtual int CompoundDrawablePadding { get; set; }
        public virtual void SetCompoundDrawablesRelative(Drawable start, Drawable top, Drawable end, Drawable bottom) { }
        public virtual void SetHorizontallyScrolling(bool whether) { }
        public virtual void SetMaxWidth(int maxPixels) { }
        public virtual void SetTextColor(Color color) { }
        public virtual void SetTextSize(ComplexUnitType unit, float size) { }
        public partial interface IOnEditorActionListener : IJavaObject
        {
            public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }
    }
    public partial class Toast : Java.Lang.Object
    {
        protected Toast() { }
        public static Toast MakeText(Context context, string text, ToastLength duration) => default;
        public virtual void Show() { }
    }
    public enum ToastLength
    {
        Long = 1,
    }
    public partial class Toolbar : ViewGroup
    {
        protected Toolbar() { }
    }
    public partial interface IAdapter : IJavaObject { }
    public partial interface IListAdapter : IAdapter { }
    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView() { }
    }
}
