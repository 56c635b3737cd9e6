// Stand-in for Mono.Android: android.content.res — the app's resources read from its Resources/ folder in Android's
// own XML formats, by the names of the generated Resource class; themes and styled attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Content.Res
{
    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2,
    }

    public enum UiMode
    {
        NightNo = 16,
        NightYes = 32,
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation => Device.Current.Landscape ? Orientation.Landscape : Orientation.Portrait;

        public Java.Util.Locale Locale => Device.Current.Locales[0];

        public LocaleList Locales => new LocaleList(Device.Current.Locales);

        public UiMode UiMode => Device.Current.NightMode ? UiMode.NightYes : UiMode.NightNo;
    }

    /// <summary>
    /// One package's resources: its folder (values/, layout/, menu/, xml/, anim/, drawable/) and its ids. The app's
    /// ids come from its generated Resource class; another package's are given out by name as they are asked for.
    /// </summary>
    internal sealed class ResourceTable
    {
        private static readonly Dictionary<string, string> kindOfClass = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Array"] = "array", ["Attribute"] = "attr", ["Color"] = "color", ["Dimension"] = "dimen",
            ["Drawable"] = "drawable", ["Id"] = "id", ["Integer"] = "integer", ["Layout"] = "layout", ["Menu"] = "menu",
            ["String"] = "string", ["Style"] = "style", ["Xml"] = "xml", ["Boolean"] = "bool",
        };

        private readonly Dictionary<int, (string kind, string name)> byId = new Dictionary<int, (string, string)>();
        private readonly Dictionary<(string kind, string name), int> byName = new Dictionary<(string, string), int>();
        private readonly Dictionary<(string kind, string name), XElement> values = new Dictionary<(string, string), XElement>();
        private readonly Dictionary<(string kind, string name), string> files = new Dictionary<(string, string), string>();
        private int nextId;

        /// <summary>The package's table; values folders qualified by a smallest width (values-sw600dp) apply up to smallestWidthDp.</summary>
        public ResourceTable(string root, Type resourceClass, int packageId, int smallestWidthDp)
        {
            Root = root;
            nextId = (packageId << 24) | 0x00ff0000;
            if (resourceClass != null)
            {
                foreach (var nested in resourceClass.GetNestedTypes())
                {
                    if (!kindOfClass.TryGetValue(nested.Name, out string kind))
                    {
                        continue;
                    }
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        Add(kind, field.Name, (int)field.GetValue(null));
                    }
                }
            }
            Load(smallestWidthDp);
        }

        public string Root { get; }

        private void Add(string kind, string name, int id)
        {
            byId[id] = (kind, name);
            byName[(kind, name)] = id;
        }

        private void Load(int smallestWidthDp)
        {
            if (!Directory.Exists(Root))
            {
                return;
            }
            // The widest qualified values folder that fits the screen is read last, so its values win.
            foreach (var dir in Directory.GetDirectories(Root).OrderBy(d => QualifiedWidth(System.IO.Path.GetFileName(d))))
            {
                string folder = System.IO.Path.GetFileName(dir);
                if (folder == "values" || (folder.StartsWith("values-sw") && QualifiedWidth(folder) <= smallestWidthDp))
                {
                    foreach (var file in Directory.GetFiles(dir, "*.xml"))
                    {
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            string kind = e.Name.LocalName switch
                            {
                                "item" => (string)e.Attribute("type"),
                                "string-array" => "array",
                                "integer-array" => "array",
                                "declare-styleable" => null,
                                var k => k,
                            };
                            string name = (string)e.Attribute("name");
                            if (kind != null && name != null)
                            {
                                // The Resource class names a style "A.B" as A_B.
                                values[(kind, kind == "style" ? name.Replace('.', '_') : name)] = e;
                            }
                        }
                    }
                }
                else if (!folder.Contains('-'))
                {
                    foreach (var file in Directory.GetFiles(dir))
                    {
                        files[(folder, System.IO.Path.GetFileNameWithoutExtension(file))] = file;
                    }
                }
            }
        }

        private static int QualifiedWidth(string folder) => Regex.Match(folder, @"-sw(\d+)dp$") is { Success: true } m ? int.Parse(m.Groups[1].Value) : 0;

        /// <summary>The id of a resource name; names the Resource class lacks get a fresh id.</summary>
        public int IdOf(string kind, string name)
        {
            if (byName.TryGetValue((kind, name), out int id))
            {
                return id;
            }
            // Layout names keep their case in Resource.Layout, while aapt matches them case-insensitively.
            var match = byName.Keys.FirstOrDefault(k => k.kind == kind && string.Equals(k.name, name, StringComparison.OrdinalIgnoreCase));
            if (match.name != null)
            {
                return byName[match];
            }
            id = ++nextId;
            Add(kind, name, id);
            return id;
        }

        /// <summary>Whether the package defines the resource (a value or a file).</summary>
        public bool Has(string kind, string name) => values.ContainsKey((kind, name)) || FileOf(kind, name) != null || (kind == "id" && byName.ContainsKey((kind, name)));

        public (string kind, string name) NameOf(int id) => byId.TryGetValue(id, out var n) ? n : throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));

        public bool TryNameOf(int id, out (string kind, string name) name) => byId.TryGetValue(id, out name);

        public XElement Value(string kind, string name) => values.TryGetValue((kind, name), out var e) ? e : null;

        public string FileOf(string kind, string name)
        {
            if (files.TryGetValue((kind, name), out string path))
            {
                return path;
            }
            var match = files.Keys.FirstOrDefault(k => k.kind == kind && string.Equals(k.name, name, StringComparison.OrdinalIgnoreCase));
            return match.name != null ? files[match] : null;
        }
    }

    public class Resources : Java.Lang.Object
    {
        internal readonly ResourceTable Table;

        internal Resources(ResourceTable table) { Table = table; }

        public virtual Configuration Configuration => new Configuration();

        public virtual DisplayMetrics DisplayMetrics => Device.Current.DisplayMetrics;

        internal static float Density => Device.Current.DisplayMetrics.Density;

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        private XElement ValueOf(int id, params string[] kinds)
        {
            var (kind, name) = Table.NameOf(id);
            var e = Table.Value(kind, name);
            if (e == null && kinds.Length > 0)
            {
                foreach (var k in kinds)
                {
                    e = Table.Value(k, name);
                    if (e != null)
                    {
                        break;
                    }
                }
            }
            return e ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + kind + "/" + name + ")");
        }

        /// <summary>Android's string unescaping: \' \" \n and surrounding quotes.</summary>
        internal static string Unescape(string text)
        {
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value switch { "n" => "\n", "t" => "\t", var c => c });
        }

        public virtual string GetString(int id)
        {
            var e = ValueOf(id);
            return ResolveText(e.Value);
        }

        public virtual string[] GetTextArray(int id) => ValueOf(id).Elements("item").Select(i => ResolveText(i.Value)).ToArray();

        public virtual int GetInteger(int id) => int.Parse(ResolveText(ValueOf(id).Value), CultureInfo.InvariantCulture);

        public virtual bool GetBoolean(int id) => bool.Parse(ResolveText(ValueOf(id).Value));

        public virtual float GetDimension(int id) => ParseDimension(ResolveText(ValueOf(id).Value));

        public int GetColor(int id) => ParseColor(ResolveText(ValueOf(id).Value));

        /// <summary>A reference (@kind/name) resolved to its text; anything else as written.</summary>
        internal string ResolveText(string raw)
        {
            raw = raw?.Trim() ?? string.Empty;
            for (int depth = 0; depth < 8 && raw.StartsWith("@") && raw.Contains('/'); depth++)
            {
                var (kind, name) = SplitReference(raw);
                var e = Table.Value(kind, name);
                if (e == null)
                {
                    break;
                }
                raw = e.Value.Trim();
            }
            return Unescape(raw);
        }

        internal static (string kind, string name) SplitReference(string reference)
        {
            string r = reference.TrimStart('@', '?', '+');
            int colon = r.IndexOf(':');
            if (colon >= 0)
            {
                r = r.Substring(colon + 1);
            }
            int slash = r.IndexOf('/');
            return slash < 0 ? ("attr", r) : (r.Substring(0, slash), r.Substring(slash + 1).Replace('.', '_'));
        }

        /// <summary>The id a reference names ("@string/x", "@+id/x"), 0 when it is not one.</summary>
        internal int IdOfReference(string reference)
        {
            if (string.IsNullOrEmpty(reference) || (reference[0] != '@' && reference[0] != '?'))
            {
                return 0;
            }
            if (reference.StartsWith("@android:"))
            {
                return 0;
            }
            var (kind, name) = SplitReference(reference);
            return Table.IdOf(kind, name);
        }

        internal static float ParseDimension(string text)
        {
            var m = Regex.Match(text.Trim(), @"^(-?[0-9.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (!m.Success)
            {
                throw new FormatException("Not a dimension: " + text);
            }
            float value = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return m.Groups[2].Value switch
            {
                "dp" or "dip" => value * Density,
                "sp" => value * Device.Current.DisplayMetrics.ScaledDensity,
                "pt" => value * 160f / 72f * Density,
                "in" => value * 160f * Density,
                "mm" => value * 160f / 25.4f * Density,
                _ => value,
            };
        }

        internal static int ParseColor(string text)
        {
            string hex = text.Trim().TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }
            uint v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6)
            {
                v |= 0xFF000000;
            }
            return unchecked((int)v);
        }

        /// <summary>A drawable resource: a PNG becomes a BitmapDrawable, &lt;shape&gt; a GradientDrawable, &lt;color&gt; a ColorDrawable.</summary>
        public virtual Drawable GetDrawable(int id)
        {
            var (kind, name) = Table.NameOf(id);
            string file = Table.FileOf(kind, name);
            if (file != null && !file.EndsWith(".xml"))
            {
                using var stream = File.OpenRead(file);
                return new BitmapDrawable(this, BitmapFactory.DecodeStream(stream));
            }
            if (file != null)
            {
                var root = XDocument.Load(file).Root;
                XNamespace a = "http://schemas.android.com/apk/res/android";
                switch (root.Name.LocalName)
                {
                    case "color":
                        return new ColorDrawable(new Color(ResolveColor((string)root.Attribute(a + "color"))));
                    case "shape":
                        var shape = new GradientDrawable();
                        var solid = root.Element("solid");
                        if (solid != null)
                        {
                            shape.SetColor(ResolveColor((string)solid.Attribute(a + "color")));
                        }
                        return shape;
                    default:
                        return new GradientDrawable();
                }
            }
            var value = Table.Value(kind, name);
            if (value != null)
            {
                return new ColorDrawable(new Color(ResolveColor(value.Value)));
            }
            throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + kind + "/" + name + ")");
        }

        internal int ResolveColor(string text) => string.IsNullOrEmpty(text) ? 0 : ParseColor(ResolveText(text));

        /// <summary>
        /// An XML resource as a reader, as Xamarin gives it: references turned into "@id" numbers and namespaced
        /// attributes under generated prefixes.
        /// </summary>
        public virtual XmlReader GetXml(int id)
        {
            var (kind, name) = Table.NameOf(id);
            string file = Table.FileOf(kind, name) ?? throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            var doc = XDocument.Load(file);
            var prefixes = new Dictionary<string, string>();
            foreach (var e in doc.Root.DescendantsAndSelf())
            {
                var attributes = e.Attributes().Where(at => !at.IsNamespaceDeclaration).ToList();
                e.RemoveAttributes();
                foreach (var at in attributes)
                {
                    string value = at.Value;
                    if (Regex.IsMatch(value, @"^@\+?[A-Za-z]+/\S+$"))
                    {
                        value = "@" + IdOfReference(value);
                    }
                    e.Add(new XAttribute(at.Name, value));
                    string ns = at.Name.NamespaceName;
                    if (ns.Length > 0 && !prefixes.ContainsKey(ns))
                    {
                        prefixes[ns] = "p" + prefixes.Count;
                    }
                }
            }
            foreach (var p in prefixes)
            {
                doc.Root.Add(new XAttribute(XNamespace.Xmlns + p.Value, p.Key));
            }
            return XmlReader.Create(new StringReader(doc.ToString()));
        }

        /// <summary>The id of a resource by name ("name", "kind", package), 0 when the package has none.</summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }
            string kind = defType;
            int colon = name.IndexOf(':');
            if (colon >= 0)
            {
                name = name.Substring(colon + 1);
            }
            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                kind = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            if (kind == null || !Table.Has(kind, name))
            {
                return 0;
            }
            return Table.IdOf(kind, name);
        }

        public class Theme : Java.Lang.Object
        {
            private readonly Resources resources;
            private string style;

            internal Theme(Resources resources, string style)
            {
                this.resources = resources;
                this.style = style;
            }

            internal void ApplyStyle(string name) => style = name;

            internal string StyleName => style;

            /// <summary>A theme attribute's value, following the style's parents.</summary>
            internal string Attribute(string attrName)
            {
                string current = style;
                for (int depth = 0; current != null && depth < 16; depth++)
                {
                    var e = resources.Table.Value("style", current.Replace('.', '_'));
                    if (e == null)
                    {
                        return null;
                    }
                    var item = e.Elements("item").FirstOrDefault(i => SplitReference((string)i.Attribute("name")).name == attrName);
                    if (item != null)
                    {
                        return item.Value.Trim();
                    }
                    current = (string)e.Attribute("parent");
                    if (current == null)
                    {
                        string own = (string)e.Attribute("name");
                        int dot = own.LastIndexOf('.');
                        current = dot > 0 ? own.Substring(0, dot) : null;
                    }
                    else if (current.StartsWith("@style/"))
                    {
                        current = current.Substring(7);
                    }
                }
                return null;
            }

            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                if (!resources.Table.TryNameOf(resid, out var name))
                {
                    return false;
                }
                string value = Attribute(name.name);
                if (value == null)
                {
                    return false;
                }
                outValue.Data = resources.ResolveColor(value);
                return true;
            }
        }
    }

    /// <summary>The values of a view's styled attributes, in the order of the styleable.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly Resources resources;
        private readonly string[] rawValues;

        internal TypedArray(Resources resources, string[] rawValues)
        {
            this.resources = resources;
            this.rawValues = rawValues;
        }

        public virtual string GetString(int index) => rawValues[index] == null ? null : resources.ResolveText(rawValues[index]);

        public virtual bool GetBoolean(int index, bool defValue) => rawValues[index] == null ? defValue : bool.Parse(resources.ResolveText(rawValues[index]));

        public virtual float GetDimension(int index, float defValue) => rawValues[index] == null ? defValue : Resources.ParseDimension(resources.ResolveText(rawValues[index]));

        public virtual Color GetColor(int index, Color defValue) => rawValues[index] == null ? defValue : new Color(resources.ResolveColor(rawValues[index]));

        public virtual void Recycle() { }
    }
}
