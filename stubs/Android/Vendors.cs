// Stand-ins for device and service packages: Xamarin.Essentials (its net-standard build throws off a
// device), ZXing.Net.Mobile (the camera scanner), Symbol.XamarinEMDK (the Zebra scanner) and
// Microsoft.AppCenter (not served). Scans come from the device runner's `camera` and `zebra` commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using DeviceRunner;

namespace Xamarin.Essentials
{
    public enum PermissionStatus { Unknown, Denied, Granted }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle) { }
        /// <summary>
        /// Does nothing in this stub, where Xamarin.Essentials hands the results to its pending
        /// permission requests.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    public static class Permissions
    {
        public abstract class BasePermission { }
        public class StorageWrite : BasePermission { }
        public class Camera : BasePermission { }

        /// <summary>The device grants each permission the manifest asks for.</summary>
        public static Task<PermissionStatus> CheckStatusAsync<T>() where T : BasePermission, new() =>
            Task.FromResult(PermissionStatus.Granted);
    }

    public static class FileSystem
    {
        public static string AppDataDirectory => Folder("files");
        public static string CacheDirectory => Folder("cache");

        /// <summary>
        /// This stub puts both folders under the device's external storage at
        /// Android/data/&lt;package&gt; and creates them on each read; Xamarin.Essentials returns
        /// the app's internal files and cache directories.
        /// </summary>
        static string Folder(string name) =>
            Directory.CreateDirectory(Path.Combine(Device.Storage, "Android", "data", Device.Package, name)).FullName;
    }

    public static class Browser
    {
        /// <summary>The device shows the address it was asked to open.</summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Device.Opened.Add("browser: " + uri);
            return Task.CompletedTask;
        }
    }
}

namespace ZXing
{
    public class Result
    {
        public Result(string text) { Text = text; }
        public string Text { get; }
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public bool? AutoRotate { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public static void Initialize(Application application) { }

        /// <summary>Opens the camera; the runner's `camera TEXT` scans TEXT, `camera` alone cancels (null).</summary>
        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            // The options are ignored here, so AutoRotate has no effect.
            Device.Camera = new TaskCompletionSource<Result>(TaskCreationOptions.RunContinuationsAsynchronously);
            return Device.Camera.Task;
        }
    }
}

namespace Symbol.XamarinEMDK
{
    public class EMDKResults
    {
        public enum STATUS_CODE { Success, Failure }
        public STATUS_CODE StatusCode { get; internal set; }
        public string StatusString { get; internal set; }
    }

    public class EMDKManager : Java.Lang.Object
    {
        public enum FEATURE_TYPE { Barcode }

        public interface IEMDKListener
        {
            void OnOpened(EMDKManager emdkManager);
            void OnClosed();
        }

        /// <summary>Only a Zebra or Motorola device has the EMDK; it opens once the current work is done.</summary>
        public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
        {
            if (!Device.Manufacturer.Contains("Zebra Technologies") && !Device.Manufacturer.Contains("Motorola Solutions"))
                return new EMDKResults { StatusCode = EMDKResults.STATUS_CODE.Failure, StatusString = "EMDK fehlt" };
            Device.Post(() => listener.OnOpened(new EMDKManager()));
            return new EMDKResults { StatusCode = EMDKResults.STATUS_CODE.Success, StatusString = "OK" };
        }

        internal readonly List<Barcode.Scanner> Scanners = new List<Barcode.Scanner>();

        public Java.Lang.Object GetInstance(FEATURE_TYPE type) => new Barcode.BarcodeManager(this);

        /// <summary>Releases the scanners this manager handed out; they read no more.</summary>
        public void Release() => Scanners.ForEach(s => s.Release());
    }
}

namespace Symbol.XamarinEMDK.Barcode
{
    public enum ScannerResults { Success, Failure }

    public class ScannerException : Exception
    {
        public ScannerException(string message) : base(message) { }
    }

    public class StatusData : Java.Lang.Object
    {
        public enum ScannerStates { Idle, Waiting, Scanning, Disabled, Error }
        public ScannerStates State { get; internal set; }
    }

    public class ScanDataCollection : Java.Lang.Object
    {
        public class ScanData : Java.Lang.Object
        {
            public string Data { get; internal set; }
        }

        readonly List<ScanData> data = new List<ScanData>();
        internal ScanDataCollection(string code) { data.Add(new ScanData { Data = code }); }
        /// <summary>
        /// Always Success in this stub, where the EMDK can report a failed scan.
        /// </summary>
        public ScannerResults Result => ScannerResults.Success;
        public IList<ScanData> GetScanData() => data;
    }

    public class BarcodeManager : Java.Lang.Object
    {
        public enum DeviceIdentifier { Default }

        readonly EMDKManager manager;
        internal BarcodeManager(EMDKManager manager) { this.manager = manager; }

        public Scanner GetDevice(DeviceIdentifier id)
        {
            var scanner = new Scanner();
            manager.Scanners.Add(scanner);
            Device.Scanners.Add(scanner);
            return scanner;
        }
    }

    /// <summary>A handle on the device's scanner; the runner's `zebra TEXT` reads TEXT into the one whose read is pending.</summary>
    public class Scanner : Java.Lang.Object
    {
        public enum TriggerTypes { Hard, Soft }

        public class DataEventArgs : EventArgs
        {
            public DataEventArgs(ScanDataCollection p0) { P0 = p0; }
            public ScanDataCollection P0 { get; }
        }

        public class StatusEventArgs : EventArgs
        {
            public StatusEventArgs(StatusData p0) { P0 = p0; }
            public StatusData P0 { get; }
        }

        public event EventHandler<DataEventArgs> Data;
        public event EventHandler<StatusEventArgs> Status;
        public TriggerTypes TriggerType { get; set; }
        public bool IsEnabled { get; private set; }
        public bool IsReadPending { get; private set; }

        public void Enable() { IsEnabled = true; Tell(StatusData.ScannerStates.Idle); }
        public void Disable() { IsEnabled = IsReadPending = false; }
        /// <summary>
        /// Nothing is checked here; the EMDK's read throws a ScannerException when the scanner is
        /// not enabled or a read is already pending.
        /// </summary>
        public void Read() { IsReadPending = true; }
        public void CancelRead() { IsReadPending = false; }
        public void Release() => Disable();

        void Tell(StatusData.ScannerStates state) =>
            Device.Post(() => Status?.Invoke(this, new StatusEventArgs(new StatusData { State = state })));

        internal bool Reading => IsEnabled && IsReadPending && Data != null;

        internal void Scan(string code)
        {
            IsReadPending = false;
            Data(this, new DataEventArgs(new ScanDataCollection(code)));
            Tell(StatusData.ScannerStates.Idle);
        }
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Starts nothing in this stub, where App Center sets up the given services with the
        /// secret.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) { }
        public static void SetUserId(string userId) { }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes { }
}
