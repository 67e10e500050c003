// Stand-in for the Java side of Mono.Android (Java.Lang, Java.IO) and for Android.Runtime,
// Android.Graphics, Android.Net, Android.Webkit, Android.OS and AndroidX.Core.Content.
// A device is not rebuilt: these types carry only what the app calls, backed by the device runner.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using DeviceRunner;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose() { }

        public static implicit operator Object(string value) => value == null ? null : new JavaString(value);

        public static explicit operator string(Object value) => value?.ToString();
    }

    class JavaString : Object
    {
        readonly string value;
        public JavaString(string value) { this.value = value; }
        public override string ToString() => value;
    }

    public class Thread : Object
    {
        static readonly ConditionalWeakTable<System.Threading.Thread, Thread> wrappers = new ConditionalWeakTable<System.Threading.Thread, Thread>();

        internal static Thread Of(System.Threading.Thread thread) => wrappers.GetValue(thread, t => new Thread());

        public static Thread CurrentThread() => Of(System.Threading.Thread.CurrentThread);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        /// <summary>
        /// Path.GetFullPath here also collapses . and .. segments, which Java's getAbsolutePath
        /// leaves in the path.
        /// </summary>
        public File(string path) { AbsolutePath = Path.GetFullPath(path); }
        public string AbsolutePath { get; }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public string Name;
        Color(string name) { Name = name; }
        public static Color LightSeaGreen => new Color("LightSeaGreen");
        public static Color LightSkyBlue => new Color("LightSkyBlue");
        public static Color LightGreen => new Color("LightGreen");
        public static Color LimeGreen => new Color("LimeGreen");
        public static Color LightSalmon => new Color("LightSalmon");
        public static Color White => new Color("White");
        public static Color LightYellow => new Color("LightYellow");
        public static Color LawnGreen => new Color("LawnGreen");
        public static Color IndianRed => new Color("IndianRed");
    }
}

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo : Java.Lang.Object
    {
        public ConnectivityType Type { get; internal set; }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The device's Wi-Fi; null when it is off.</summary>
        public NetworkInfo ActiveNetworkInfo => Device.Wifi ? new NetworkInfo { Type = ConnectivityType.Wifi } : null;
    }

    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        internal static Uri Content(string authority, Java.IO.File file) => new Uri("content://" + authority + file.AbsolutePath);
        public override string ToString() => text;
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap : Java.Lang.Object
    {
        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public static string GetFileExtensionFromUrl(string url) => Path.GetExtension(url).TrimStart('.');

        /// <summary>
        /// Only apk is known in this stub and every other extension gives null, where Android's map
        /// answers for a wide range of common extensions.
        /// </summary>
        public string GetMimeTypeFromExtension(string extension) =>
            extension == "apk" ? "application/vnd.android.package-archive" : null;
    }
}

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Content(authority, file);
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
        public Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (Java.Lang.Object)v?.ToString() : null;
    }

    public enum BuildVersionCodes { Q = 29 }

    public static class Build
    {
        public static string Manufacturer => Device.Manufacturer;
        /// <summary>
        /// A fixed value here, where Android reports the device's own model name.
        /// </summary>
        public static string Model => "Stand-in";
        public static string Serial => "0000";

        public static class VERSION
        {
            public static string Release => "10";
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public static class Environment
    {
        public const string DirectoryDownloads = "Download";
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Device.Storage);
    }

    public static class Process
    {
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        /// <summary>Ends the app: its activities and queued work are dropped.</summary>
        public static void KillProcess(int pid) => Device.Kill();
    }

    public class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public Java.Lang.Thread Thread => Java.Lang.Thread.Of(Device.UiThread);
    }
}
