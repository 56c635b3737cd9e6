// Stand-in for JoanZapata.XamarinIconify: the registry of icon font modules and the "{icon-key}" token expansion.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace JoanZapata.XamarinIconify
{
    public interface IIconFontDescriptor
    {
        ILookup<string, Icon> Characters { get; }
        string FontFileName { get; }
    }

    /// <summary>One glyph of an icon font: its key (e.g. "ic_fluent_home_24_filled") and character.</summary>
    public struct Icon
    {
        public Icon(string key, char character)
        {
            Key = key;
            Character = character;
        }

        public string Key { get; }
        public char Character { get; }
    }

    public static class EnumToLookup
    {
        /// <summary>Each member name of the enum is a key; its value is the glyph's code point.</summary>
        public static ILookup<string, Icon> ToLookup<TEnum>()
        {
            return Enum.GetValues(typeof(TEnum)).Cast<object>()
                .Select(v => new Icon(Enum.GetName(typeof(TEnum), v), (char)Convert.ToInt32(v)))
                .ToLookup(i => i.Key);
        }
    }

    public class Iconify
    {
        private static readonly List<IIconFontDescriptor> modules = new List<IIconFontDescriptor>();
        private static readonly Regex token = new Regex(@"\{([a-z0-9_\-]+)(?:\s+[^}]*)?\}", RegexOptions.IgnoreCase);

        public static IconifyInitializer With(IIconFontDescriptor iconFontDescriptor)
        {
            return new IconifyInitializer().With(iconFontDescriptor);
        }

        /// <summary>Replaces each "{key}" or "{key #colour}" token whose key a registered module knows by its glyph.</summary>
        public static string Compute(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return token.Replace(text, m =>
            {
                foreach (var module in modules)
                {
                    if (module.Characters != null && module.Characters.Contains(m.Groups[1].Value))
                    {
                        return module.Characters[m.Groups[1].Value].First().Character.ToString();
                    }
                }
                return m.Value;
            });
        }

        /// <summary>The text with each registered glyph written back as its "{key}", for a readable screen.</summary>
        public static string Describe(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var sb = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                string key = c >= '\uE000' && c <= '\uF8FF' || c >= '\uF900' ? KeyOf(c) : null;
                sb.Append(key == null ? c.ToString() : "{" + key + "}");
            }
            return sb.ToString();
        }

        private static string KeyOf(char c)
        {
            foreach (var module in modules)
            {
                foreach (var group in module.Characters)
                {
                    if (group.First().Character == c)
                    {
                        return group.Key;
                    }
                }
            }
            return null;
        }

        public class IconifyInitializer
        {
            public virtual IconifyInitializer With(IIconFontDescriptor iconFontDescriptor)
            {
                if (!modules.Any(m => m.GetType() == iconFontDescriptor.GetType()))
                {
                    modules.Add(iconFontDescriptor);
                }
                return this;
            }
        }
    }
}

namespace JoanZapata.XamarinIconify.Fonts
{
    /// <summary>The library's own font modules. Their glyph tables ship with the fonts, which are not here,
    /// so they know no keys and their tokens stay as written.</summary>
    public abstract class FontModuleBase : IIconFontDescriptor
    {
        public ILookup<string, Icon> Characters { get; } = Array.Empty<Icon>().ToLookup(i => i.Key);
        public abstract string FontFileName { get; }
    }

    public class EntypoModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-entypo.ttf"; }
    public class FontAwesomeModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-fontawesome.ttf"; }
    public class IonIconsModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-ionicons.ttf"; }
    public class MaterialCommunityModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-material-community.ttf"; }
    public class MaterialModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-material.ttf"; }
    public class MeteoconsModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-meteocons.ttf"; }
    public class SimpleLineIconsModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-simplelineicons.ttf"; }
    public class TypiconsModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-typicons.ttf"; }
    public class WeathericonsModule : FontModuleBase { public override string FontFileName => "iconify/android-iconify-weathericons.ttf"; }
}

namespace JoanZapata.XamarinIconify.Widget
{
    using Android.Content;
    using Android.Util;
    using Android.Widget;

    /// <summary>A TextView whose text has its icon tokens expanded.</summary>
    public class IconTextView : TextView
    {
        public IconTextView(Context context) : base(context) { }

        public IconTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            base.Text = Iconify.Compute(base.Text);
        }

        public override string Text
        {
            get => base.Text;
            set => base.Text = Iconify.Compute(value);
        }
    }
}
