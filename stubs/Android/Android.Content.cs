// Stand-in for Mono.Android: android.content — contexts (resources, system services, preferences, receivers,
// starting activities and services on the device), intents and shared preferences persisted under the storage root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AudioService = "audio";
        public const string ConnectivityService = "connectivity";
        public const string DevicePolicyService = "device_policy";
        public const string InputMethodService = "input_method";
        public const string KeyguardService = "keyguard";
        public const string LauncherAppsService = "launcherapps";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string UserService = "user";
        public const string VibratorService = "vibrator";
        public const string WifiService = "wifi";
        public const string WindowService = "window";

        private Resources.Theme theme;

        public virtual Resources Resources => Device.Current.AppResources;

        public virtual Resources.Theme Theme => theme ??= new Resources.Theme(Resources, Device.Current.ApplicationTheme);

        public virtual string PackageName => Device.Current.PackageName;

        public virtual Context ApplicationContext => Device.Current.Application;

        public virtual PackageManager PackageManager => Device.Current.PackageManager;

        public virtual ContentResolver ContentResolver => Device.Current.ContentResolver;

        public string GetString(int resId) => Resources.GetString(resId);

        public Drawable GetDrawable(int id) => Resources.GetDrawable(id);

        public virtual void SetTheme(int resid) => Theme.ApplyStyle(Resources.Table.NameOf(resid).name);

        /// <summary>The values the view's XML gives for the styleable's attributes (references kept for the array to resolve).</summary>
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
        {
            var raw = new string[attrs.Length];
            var xml = set as Views.XmlAttributeSet;
            for (int i = 0; i < attrs.Length; i++)
            {
                if (xml != null && Resources.Table.TryNameOf(attrs[i], out var name))
                {
                    raw[i] = xml.GetCustom(name.name);
                }
            }
            return new TypedArray(Resources, raw);
        }

        public virtual Java.Lang.Object GetSystemService(string name) => Device.Current.GetSystemService(name, this);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission) => Device.Current.CheckPermission(permission);

        public virtual void StartActivity(Intent intent) => Device.Current.StartActivity(this, intent, null);

        public virtual ComponentName StartService(Intent service) => Device.Current.StartService(service);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => Device.Current.RegisterReceiver(this, receiver, filter);

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Device.Current.UnregisterReceiver(receiver);

        /// <summary>A context of another installed package: its resources.</summary>
        public virtual Context CreatePackageContext(string packageName, PackageContextFlags flags) =>
            new PackageContext(packageName, PackageManager.GetResourcesForApplication(packageName));

        private sealed class PackageContext : ContextWrapper
        {
            private readonly string packageName;
            private readonly Resources resources;

            public PackageContext(string packageName, Resources resources)
            {
                this.packageName = packageName;
                this.resources = resources;
            }

            public override string PackageName => packageName;

            public override Resources Resources => resources;
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
    }

    [Flags]
    public enum ActivityFlags
    {
        None = 0,
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        GrantPersistableUriPermission = 64,
        NewTask = 268435456,
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public BroadcastReceiver() { }

        public virtual void OnReceive(Context context, Intent intent) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
    }

    public class ComponentName : Java.Lang.Object, IParcelable
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg.PackageName, cls.Name) { }

        public string PackageName { get; }

        public string ClassName { get; }

        public string ShortClassName => ClassName != null && PackageName != null && ClassName.StartsWith(PackageName + ".") ? ClassName.Substring(PackageName.Length) : ClassName;

        public string FlattenToString() => PackageName + "/" + ClassName;

        public static ComponentName UnflattenFromString(string str)
        {
            int slash = str?.IndexOf('/') ?? -1;
            if (slash < 0)
            {
                return null;
            }
            string cls = str.Substring(slash + 1);
            string pkg = str.Substring(0, slash);
            return new ComponentName(pkg, cls.StartsWith(".") ? pkg + cls : cls);
        }

        public override bool Equals(object obj) => obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;

        public override int GetHashCode() => (PackageName + "/" + ClassName).GetHashCode();

        public override string ToString() => "ComponentInfo{" + FlattenToString() + "}";
    }

    public abstract class ContentResolver : Java.Lang.Object
    {
        public abstract ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder);

        public abstract System.IO.Stream OpenInputStream(Android.Net.Uri uri);

        public abstract int Delete(Android.Net.Uri url, string where, string[] selectionArgs);

        public abstract Bitmap LoadThumbnail(Android.Net.Uri uri, Size size, Java.Lang.Object signal);
    }

    public class ContentUris : Java.Lang.Object
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);

        public static Android.Net.Uri.Builder AppendId(Android.Net.Uri.Builder builder, long id) => builder.AppendPath(id.ToString());
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Dismiss();
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        string GetString(string key, string defValue);
        ICollection<string> GetStringSet(string key, ICollection<string> defValues);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }

    /// <summary>Preferences kept in shared_prefs/&lt;name&gt;.xml under the app's data folder, in Android's own format.</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        private readonly string path;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private SharedPreferences(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (var e in XDocument.Load(path).Root.Elements())
                {
                    string key = (string)e.Attribute("name");
                    values[key] = e.Name.LocalName switch
                    {
                        "string" => e.Value,
                        "set" => new HashSet<string>(e.Elements("string").Select(s => s.Value)),
                        "int" => (object)(int)e.Attribute("value"),
                        "long" => (long)e.Attribute("value"),
                        "boolean" => (bool)e.Attribute("value"),
                        _ => e.Value,
                    };
                }
            }
        }

        internal static SharedPreferences Open(string name)
        {
            string path = System.IO.Path.Combine(Device.Current.DataRoot, "shared_prefs", name + ".xml");
            lock (open)
            {
                if (!open.TryGetValue(path, out var prefs))
                {
                    prefs = new SharedPreferences(path);
                    open[path] = prefs;
                }
                return prefs;
            }
        }

        internal static void CloseAll()
        {
            lock (open)
            {
                open.Clear();
            }
        }

        private T Get<T>(string key, T defValue)
        {
            lock (values)
            {
                return values.TryGetValue(key, out object v) && v is T t ? t : defValue;
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ICollection<string> GetStringSet(string key, ICollection<string> defValues)
        {
            var set = Get<HashSet<string>>(key, null);
            return set != null ? new HashSet<string>(set) : defValues;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private void Write()
        {
            XElement root;
            lock (values)
            {
                root = new XElement("map", values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => v.Value switch
                {
                    string s => new XElement("string", new XAttribute("name", v.Key), s),
                    HashSet<string> set => new XElement("set", new XAttribute("name", v.Key), set.Select(s => new XElement("string", s))),
                    int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i)),
                    long l => new XElement("long", new XAttribute("name", v.Key), new XAttribute("value", l)),
                    bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false")),
                    _ => null,
                }));
            }
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            string temp = path + ".tmp";
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(temp);
            File.Move(temp, path, true);
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences prefs;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) { this.prefs = prefs; }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values == null ? null : new HashSet<string>(values));

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            public bool Commit()
            {
                lock (prefs.values)
                {
                    foreach (var c in changes)
                    {
                        if (c.Value == null)
                        {
                            prefs.values.Remove(c.Key);
                        }
                        else
                        {
                            prefs.values[c.Key] = c.Value;
                        }
                    }
                }
                prefs.Write();
                return true;
            }

            public void Apply() => Commit();
        }
    }

    public enum IntentUriType
    {
        None = 0,
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionBatteryLow = "android.intent.action.BATTERY_LOW";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionCreateShortcut = "android.intent.action.CREATE_SHORTCUT";
        public const string ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionPackageAdded = "android.intent.action.PACKAGE_ADDED";
        public const string ActionPackageChanged = "android.intent.action.PACKAGE_CHANGED";
        public const string ActionPackageRemoved = "android.intent.action.PACKAGE_REMOVED";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionPickActivity = "android.intent.action.PICK_ACTIVITY";
        public const string ActionPowerConnected = "android.intent.action.ACTION_POWER_CONNECTED";
        public const string ActionPowerDisconnected = "android.intent.action.ACTION_POWER_DISCONNECTED";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionUninstallPackage = "android.intent.action.UNINSTALL_PACKAGE";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraReturnResult = "android.intent.extra.RETURN_RESULT";
        public const string ExtraShortcutIcon = "android.intent.extra.shortcut.ICON";
        public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";
        public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
        public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        private readonly List<string> categories = new List<string>();
        private Bundle extras;

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext.PackageName, type.FullName); }

        internal Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Type = other.Type;
            Component = other.Component;
            Flags = other.Flags;
            categories.AddRange(other.categories);
            if (other.extras != null)
            {
                extras = new Bundle();
                foreach (var kv in other.extras.values)
                {
                    extras.Put(kv.Key, kv.Value);
                }
            }
        }

        public virtual string Action { get; set; }

        public virtual Android.Net.Uri Data { get; set; }

        public virtual string Type { get; set; }

        public virtual ComponentName Component { get; set; }

        public virtual ActivityFlags Flags { get; set; }

        public ICollection<string> Categories => categories;

        public virtual Bundle Extras => extras;

        private Bundle Ex => extras ??= new Bundle();

        public virtual Intent AddCategory(string category)
        {
            if (!categories.Contains(category))
            {
                categories.Add(category);
            }
            return this;
        }

        public bool HasCategory(string category) => categories.Contains(category);

        public virtual Intent PutExtra(string name, string value) { Ex.Put(name, value); return this; }

        public virtual Intent PutExtra(string name, int value) { Ex.Put(name, value); return this; }

        public virtual Intent PutExtra(string name, bool value) { Ex.Put(name, value); return this; }

        public virtual Intent PutExtra(string name, IParcelable value) { Ex.Put(name, value); return this; }

        public virtual Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { Ex.Put(name, value); return this; }

        public virtual string GetStringExtra(string name) => extras?.GetString(name);

        public virtual int GetIntExtra(string name, int defaultValue) => extras?.GetInt(name, defaultValue) ?? defaultValue;

        public virtual Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);

        internal object GetExtra(string name) => extras?.Raw(name);

        public virtual Intent SetComponent(ComponentName component) { Component = component; return this; }

        public Intent SetClassName(string packageName, string className) { Component = new ComponentName(packageName, className); return this; }

        public Intent SetPackage(string packageName) { Component = Component ?? new ComponentName(packageName, null); return this; }

        public virtual Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }

        public virtual Intent SetType(string type) { Type = type; Data = null; return this; }

        public virtual Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

        public virtual Intent SetDataAndTypeAndNormalize(Android.Net.Uri data, string type) => SetDataAndType(data, type?.ToLowerInvariant());

        public virtual Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public virtual ComponentName ResolveActivity(PackageManager pm) => pm.ResolveActivity(this, 0)?.ActivityInfo is ActivityInfo a ? new ComponentName(a.PackageName, a.Name) : null;

        /// <summary>Android's intent URI form: "#Intent;action=..;category=..;component=..;S.key=value;end".</summary>
        public virtual string ToUri(IntentUriType flags)
        {
            var sb = new StringBuilder(Data?.ToString() ?? string.Empty).Append("#Intent;");
            if (Action != null) sb.Append("action=").Append(Uri.EscapeDataString(Action)).Append(';');
            foreach (var c in categories) sb.Append("category=").Append(Uri.EscapeDataString(c)).Append(';');
            if (Type != null) sb.Append("type=").Append(Uri.EscapeDataString(Type)).Append(';');
            if (Flags != 0) sb.Append("launchFlags=0x").Append(((int)Flags).ToString("x")).Append(';');
            if (Component != null) sb.Append("component=").Append(Uri.EscapeDataString(Component.FlattenToString())).Append(';');
            if (extras != null)
            {
                foreach (var kv in extras.values)
                {
                    string prefix = kv.Value switch { string _ => "S.", int _ => "i.", bool _ => "B.", _ => null };
                    if (prefix != null)
                    {
                        sb.Append(prefix).Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value.ToString())).Append(';');
                    }
                }
            }
            return sb.Append("end").ToString();
        }

        public static Intent ParseUri(string uri, IntentUriType flags)
        {
            var intent = new Intent();
            int hash = uri.IndexOf("#Intent;", StringComparison.Ordinal);
            if (hash < 0)
            {
                intent.Action = ActionView;
                intent.Data = Android.Net.Uri.Parse(uri);
                return intent;
            }
            if (hash > 0)
            {
                intent.Data = Android.Net.Uri.Parse(uri.Substring(0, hash));
            }
            foreach (var part in uri.Substring(hash + 8).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0)
                {
                    continue;
                }
                string key = part.Substring(0, eq), value = Uri.UnescapeDataString(part.Substring(eq + 1));
                switch (key)
                {
                    case "action": intent.Action = value; break;
                    case "category": intent.AddCategory(value); break;
                    case "type": intent.Type = value; break;
                    case "launchFlags": intent.Flags = (ActivityFlags)Convert.ToInt32(value, 16); break;
                    case "component": intent.Component = ComponentName.UnflattenFromString(value); break;
                    default:
                        string name = Uri.UnescapeDataString(key.Substring(2));
                        if (key.StartsWith("S.")) intent.PutExtra(name, value);
                        else if (key.StartsWith("i.")) intent.PutExtra(name, int.Parse(value));
                        else if (key.StartsWith("B.")) intent.PutExtra(name, bool.Parse(value));
                        break;
                }
            }
            return intent;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (categories.Count > 0) parts.Add("cat=[" + string.Join(",", categories) + "]");
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Component != null) parts.Add("cmp=" + Component.FlattenToString());
            if (extras != null && extras.values.Count > 0) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }

        public class ShortcutIconResource : Java.Lang.Object, IParcelable
        {
            public string PackageName { get; set; }

            public string ResourceName { get; set; }
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> actions = new List<string>();
        private readonly List<string> schemes = new List<string>();

        public IntentFilter() { }

        public IntentFilter(string action) { actions.Add(action); }

        public void AddAction(string action) => actions.Add(action);

        public void AddDataScheme(string scheme) => schemes.Add(scheme);

        internal bool Matches(Intent intent) => actions.Contains(intent.Action) && (schemes.Count == 0 || (intent.Data != null && schemes.Contains(intent.Data.Scheme)));
    }

    public class IntentSender : Java.Lang.Object
    {
        internal IntentSender(Intent intent) { Intent = intent; }

        internal Intent Intent { get; }
    }

    public enum PackageContextFlags
    {
        IgnoreSecurity = 2,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }
}
