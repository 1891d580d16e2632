// Stand-in for Android.Runtime and Android.OS of Mono.Android: attributes, the build's version,
// Bundle, Handler, Parcel and the system's Environment, as far as the app calls them.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    /// <summary>
    /// Build values are plain settable properties, with SdkInt defaulting to P. Parcel queues boxed
    /// values, so a read of the wrong type throws InvalidCastException. Vibrate only records
    /// durations.
    /// </summary>
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29 }

    public static class Build
    {
        public static string Manufacturer { get; set; } = "Generic";
        public static class VERSION
        {
            /// <summary>The device's API level (the start's --api).</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public Bundle() { }
        internal Bundle(Dictionary<string, object> values) { Values = new Dictionary<string, object>(values); }
    }

    public interface IBinder { }

    public interface IParcelable { int DescribeContents(); void WriteToParcel(Parcel dest, ParcelableWriteFlags flags); }
    public interface IParcelableCreator { Java.Lang.Object CreateFromParcel(Parcel source); Java.Lang.Object[] NewArray(int size); }
    [Flags] public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

    public class Parcel : Java.Lang.Object
    {
        readonly Queue<object> values = new Queue<object>();
        public void WriteInt(int value) => values.Enqueue(value);
        public void WriteString(string value) => values.Enqueue(value);
        public int ReadInt() => (int)values.Dequeue();
        public string ReadString() => (string)values.Dequeue();
    }

    public class Vibrator : Java.Lang.Object
    {
        /// <summary>Each vibration asked for, in milliseconds.</summary>
        public readonly List<long> Vibrations = new List<long>();
        public void Vibrate(long milliseconds) => Vibrations.Add(milliseconds);
    }

    public class Environment : Java.Lang.Object { }
}

namespace Android.OS.Storage { /* only imported by the app */ public static class Marker { } }
