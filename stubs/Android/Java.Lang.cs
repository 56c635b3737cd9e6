// Stand-in for Mono.Android: java.lang — the Java object base with Xamarin's conversions, Class and the exceptions.
using System;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>The root of the bound Java objects. Primitive and string values travel boxed in one.</summary>
    public class Object : IJavaObject, IDisposable
    {
        public Object() { }

        /// <summary>The .NET value an Integer, String or array wrapper holds.</summary>
        internal virtual object Value => null;

        public T[] ToArray<T>() => Value as T[] ?? Array.Empty<T>();

        public static Java.Lang.Object FromArray<T>(T[] value) => value == null ? null : new ArrayHolder(value);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        public static explicit operator int(Java.Lang.Object value) => value?.Value is int i ? i : throw new InvalidCastException("Not an Integer: " + value);

        public static explicit operator string(Java.Lang.Object value) => value == null ? null : value.Value as string ?? value.ToString();

        public static implicit operator Java.Lang.Object(int value) => new Integer(value);

        public static implicit operator Java.Lang.Object(string value) => value == null ? null : new String(value);

        public override string ToString() => Value?.ToString() ?? GetType().Name;

        private sealed class ArrayHolder : Java.Lang.Object
        {
            private readonly object array;
            public ArrayHolder(object array) { this.array = array; }
            internal override object Value => array;
        }
    }

    public sealed class Integer : Java.Lang.Object
    {
        private readonly int value;
        public Integer(int value) { this.value = value; }
        internal override object Value => value;
        public override bool Equals(object obj) => obj is Integer other && other.value == value;
        public override int GetHashCode() => value;
    }

    public interface ICharSequence : IJavaObject
    {
        int Length();
    }

    public sealed class String : Java.Lang.Object, ICharSequence
    {
        private readonly string value;
        public String(string value) { this.value = value ?? string.Empty; }
        internal override object Value => value;
        public int Length() => value.Length;
        public override bool Equals(object obj) => obj is String other && other.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }

    /// <summary>A Java class name, and for the project's own types the .NET type behind it.</summary>
    public sealed class Class : Java.Lang.Object
    {
        private Class(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        internal Type Type { get; }

        public static Class FromType(Type type) => new Class(type.FullName, type);

        /// <summary>Only platform classes of the device exist; any other name is not found.</summary>
        public static Class ForName(string className)
        {
            if (Android.Device.Current?.HasPlatformClass(className) != true)
            {
                throw new ClassNotFoundException(className);
            }
            return new Class(className, null);
        }

        public Java.Lang.Reflect.Method GetMethod(string name, params Class[] parameterTypes) => new Java.Lang.Reflect.Method(this, name);
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class ClassNotFoundException : Exception
    {
        public ClassNotFoundException(string message) : base(message) { }
    }
}

namespace Java.Lang.Reflect
{
    public class AccessibleObject : Java.Lang.Object { }

    /// <summary>A platform method called by reflection; the device records the call.</summary>
    public class Method : AccessibleObject
    {
        private readonly Class owner;
        private readonly string name;

        internal Method(Class owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object obj, params Java.Lang.Object[] args)
        {
            Android.Device.Current?.Record("invoke " + owner.Name + "." + name);
            return null;
        }
    }
}
