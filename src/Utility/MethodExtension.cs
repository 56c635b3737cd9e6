/*
 * Extension helpers: a pair that boxes any .NET value in a Java.Lang.Object and unboxes it again
 * through JavaHolder, and a lookup of a view's background color. ToNetObject accepts only
 * JavaHolder instances and disposes the holder after reading it.
 */
using System;
using Android.Views;
using Com.TalmeRex.Launcher.WinX.Views.Controls;

namespace Com.TalmeRex.Launcher.WinX.Utility
{
    public static class MethodExtension
    {

        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {

            // A null reference maps to null, while value types are always wrapped, even their
            // default such as 0.
            if (Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
            {
                return null;
            }

            return new JavaHolder(value);
        }

        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            if (value == null)
            {
                return default(TObject);
            }

            if (!(value is JavaHolder))
            {
                throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            }

            try
            {
                // A mismatched TObject makes the cast throw InvalidCastException, yet finally
                // still disposes the holder.
                return (TObject)((JavaHolder)value).Instance;
            }
            finally
            {
                value.Dispose();
            }
        }

        #region Android Extensions

        /// <summary>
        /// Get the background color of the view
        /// </summary>
        public static Android.Graphics.Color GetBackgroundColor(this View view)
        {
            // The custom controls report their own BackgroundColor, and other views give a color
            // only when their background is a ColorDrawable. Anything else, including no
            // background, falls back to GetColorFromRGBA(255, 255, 255, 0).
            if (view is CompoundButtonControl)
            {
                return (view as CompoundButtonControl).BackgroundColor;
            }
            else if (view is RibbonButtonControl)
            {
                return (view as RibbonButtonControl).BackgroundColor;
            }
            else if (view.Background is Android.Graphics.Drawables.ColorDrawable)
            {
                return (view.Background as Android.Graphics.Drawables.ColorDrawable).Color;
            }

            return Utilities.GetColorFromRGBA(255, 255, 255, 0);
        }

        #endregion //Android Extensions
    }

    /// <summary>
    /// Wrapper class for the <see cref="MethodExtension.ToJavaObject{TObject}"/> and <see cref="MethodExtension.ToNetObject{TObject}"/> methods
    /// </summary>
    public class JavaHolder : Java.Lang.Object
    {
        /// <summary>
        /// Set once in the constructor and read back by ToNetObject.
        /// </summary>
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            Instance = instance;
        }
    }
}
