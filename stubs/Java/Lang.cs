// Stand-in for Java.Lang of Mono.Android: the base Object of every Java-bound type, with the
// implicit conversions that Xamarin gives boxed values (View.Tag) and their value equality.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object() { }
        /// <summary>
        /// The handle is ignored in this stub; Mono.Android wraps the Java object it refers to.
        /// </summary>
        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }

        public Class Class => Class.FromType(GetType());

        public virtual bool Equals(Object other) => Equals((object)other);

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }

        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(long value) => new Boxed(value);
        public static implicit operator Object(bool value) => new Boxed(value);
        public static implicit operator Object(string value) => value == null ? null : new Boxed(value);
        public static explicit operator int(Object value) => Convert.ToInt32(((Boxed)value).Instance);
        public static explicit operator string(Object value) => value?.ToString();
    }

    /// <summary>A boxed Java value (Integer, String, ...): equal to another box of the same value.</summary>
    public sealed class Boxed : Object, ICharSequence
    {
        /// <summary>The value held (Xamarin's JavaObject wrapper names it Instance).</summary>
        public object Instance { get; }
        public Boxed(object value) { Instance = value; }
        public override bool Equals(object other) => other is Boxed b ? Equals(Instance, b.Instance) : Equals(Instance, other);
        public override int GetHashCode() => Instance?.GetHashCode() ?? 0;
        public override string ToString() => Instance is bool b ? (b ? "true" : "false") : Convert.ToString(Instance, System.Globalization.CultureInfo.InvariantCulture);
    }

    public interface ICharSequence { }

    public class String : Object, ICharSequence
    {
        readonly string text;
        public String(string text) { this.text = text; }
        public override string ToString() => text;
        public override bool Equals(object other) => other?.ToString() == text;
        public override int GetHashCode() => text?.GetHashCode() ?? 0;
    }

    public class Class : Object
    {
        public Type Type { get; }
        Class(Type type) { Type = type; }
        public static Class FromType(Type type) => new Class(type);
        /// <summary>
        /// This is the .NET type name here; on Android, Class.Name gives the Java class name.
        /// </summary>
        public string Name => Type.FullName;
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ExportFieldAttribute : Attribute { public ExportFieldAttribute(string name) { } }
}

namespace Java.Sql { /* only imported by the app */ public static class Marker { } }
namespace Java { /* only imported by the app */ public static class Marker { } }
