// Stand-in for Mono.Android's Android.App, Android.Content (with .Res and .PM) and AndroidX.AppCompat.App:
// activities and their lifecycle, intents, resources and dialogs, run by the device runner.
// A device is not rebuilt: only the members the app calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using DeviceRunner;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, GrantReadUriPermission = 1, GrantWriteUriPermission = 2 }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public Resources Resources => Device.Resources;
        public Context ApplicationContext => Android.App.Application.Context;
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => Device.Package;
        public Type Class => GetType();
        /// <summary>
        /// Only "connectivity" gives a manager in this stub; every other service name gives null,
        /// whereas Android returns the matching system service for any known name.
        /// </summary>
        public object GetSystemService(string name) => name == ConnectivityService ? new Android.Net.ConnectivityManager() : null;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        internal readonly Type Component;
        internal Android.Net.Uri Data;

        public Intent(Context context, Type type) { Component = type; }
        public Intent(string action) { Action = action; }

        public string Action { get; private set; }
        public Bundle Extras { get; } = new Bundle();

        public Intent PutExtra(string name, string value) { Extras.Values[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras.Values[name] = value; return this; }
        public string GetStringExtra(string name) => Extras.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => Extras.Values.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public Intent SetAction(string action) { Action = action; return this; }
        /// <summary>
        /// The MIME type is dropped here, while Android keeps it on the intent together with the
        /// data.
        /// </summary>
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; return this; }
        /// <summary>
        /// The flags are ignored and the intent is returned unchanged; Android adds them to the
        /// intent's flags.
        /// </summary>
        public Intent AddFlags(ActivityFlags flags) => this;
    }

    public class IntentSender : Java.Lang.Object { }
}

namespace Android.Content.Res
{
    public enum ScreenLayout { SizeMask = 15, SizeNormal = 2, SizeLarge = 3 }

    public class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// Always reports a normal-size screen, whatever the device. On Android this is a bit field
        /// taken from the real configuration.
        /// </summary>
        public ScreenLayout ScreenLayout => ScreenLayout.SizeNormal;
    }

    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>The text of a string resource from strings.xml; a missing one throws, as on Android.</summary>
        public string GetText(int id)
        {
            if (Device.Names("String").TryGetValue(id, out var name) && Device.Strings.TryGetValue(name, out var text))
                return text;
            throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, Locale = 4, ScreenSize = 1024 }

    public enum Permission { Denied = -1, Granted = 0 }

    public enum PackageInstallMode { FullInstall = 1 }

    public enum PackageInstallStatus
    {
        PendingUserAction = -1, Success = 0, Failure = 1, FailureBlocked = 2, FailureAborted = 3,
        FailureInvalid = 4, FailureConflict = 5, FailureStorage = 6, FailureIncompatible = 7
    }

    public class PackageInfo : Java.Lang.Object
    {
        public int VersionCode { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The package name and flags are ignored and this app's version code is returned. Android
        /// throws NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => new PackageInfo { VersionCode = Device.VersionCode };
        public PackageInstaller PackageInstaller { get; } = new PackageInstaller();
    }

    /// <summary>Takes an APK into a session; the device keeps what was written and says it was installed.</summary>
    public class PackageInstaller : Java.Lang.Object
    {
        public const string ExtraStatus = "android.content.pm.extra.STATUS";
        public const string ExtraStatusMessage = "android.content.pm.extra.STATUS_MESSAGE";
        readonly List<Session> sessions = new List<Session>();

        public class SessionParams : Java.Lang.Object
        {
            public SessionParams(PackageInstallMode mode) { }
        }

        public class Session : Java.Lang.Object
        {
            readonly MemoryStream apk = new MemoryStream();
            /// <summary>
            /// Name, offset and length are ignored, so every write goes into the single memory
            /// stream of the session.
            /// </summary>
            public Stream OpenWrite(string name, long offset, long length) => apk;
            /// <summary>
            /// Commit only records the byte count. Unlike Android, no status intent is sent to the
            /// receiver, so the app never learns of Success or Failure.
            /// </summary>
            public void Commit(IntentSender statusReceiver) => Device.Opened.Add("install: " + apk.Length + " bytes");
        }

        public int CreateSession(SessionParams parameters) { sessions.Add(new Session()); return sessions.Count - 1; }
        public Session OpenSession(int id) => sessions[id];
    }
}

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class ActionBar : Java.Lang.Object { }

    public class NotificationManager : Java.Lang.Object { }

    public class PendingIntent : Java.Lang.Object
    {
        public IntentSender IntentSender { get; } = new IntentSender();
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, int flags) => new PendingIntent();
    }

    public class Activity : Context
    {
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Android.App.Result.Canceled;
        internal Intent ResultData;
        internal View Content;
        internal Menu OptionsMenu;
        internal bool Resumed;

        public Intent Intent { get; internal set; }
        public string Title { get; set; }
        public bool IsFinishing { get; private set; }
        public Application Application => (Application)Android.App.Application.Context;
        public MenuInflater MenuInflater => new MenuInflater(this);
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public FragmentManager FragmentManager => new FragmentManager(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { Resumed = true; }
        protected virtual void OnPause() { Resumed = false; }
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        internal void Create() => OnCreate(null);
        internal void Resume() => OnResume();
        internal void Pause() { if (Resumed) OnPause(); }
        internal void Restart() => OnRestart();
        internal void Destroy() => OnDestroy();
        internal void Deliver(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public void SetContentView(int layoutResId) => Content = LayoutInflater.Inflate(layoutResId, null);
        public View FindViewById(int id) => Content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public void SetActionBar(Toolbar toolbar) { }
        public void TakeKeyEvents(bool get) { }
        public void RunOnUiThread(Action action) => Device.RunOnUiThread(action);
        public void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);
        public void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Device.Post(() => Device.Close(this));
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly Activity Activity;
        internal FragmentManager(Activity activity) { Activity = activity; }
    }

    public class DialogFragment : Java.Lang.Object
    {
        public Activity Activity { get; private set; }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => null;

        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            // The dialog is created and shown at once, without the asynchronous fragment
            // transaction that Android uses, and the tag is ignored.
            OnCreateDialog(null)?.Show();
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Dialog : Java.Lang.Object
    {
        internal string TitleText, MessageText;
        internal Activity Owner;

        public virtual void Show()
        {
            Owner = Device.Top;
            if (!Device.Dialogs.Contains(this)) Device.Dialogs.Add(this);
        }

        /// <summary>
        /// Hide takes the dialog off the device's list, so here it acts as a dismiss. Android's
        /// hide keeps the dialog attached.
        /// </summary>
        public void Hide() => Device.Dialogs.Remove(this);
        public void SetTitle(string title) => TitleText = title;
        public void SetTitle(int titleId) => TitleText = Device.Resources.GetText(titleId);
        /// <summary>
        /// Ignored in this stub: the runner's back command closes a dialog even when the app asked
        /// for it not to be cancelable, unlike Android.
        /// </summary>
        public void SetCancelable(bool flag) { }
        public void SetCanceledOnTouchOutside(bool cancel) { }
    }

    /// <summary>An alert with up to three buttons: 1 positive, 2 negative, 3 neutral.</summary>
    public class AlertDialog : Dialog
    {
        internal readonly string[] ButtonText = new string[3];
        internal readonly EventHandler<DialogClickEventArgs>[] Handlers = new EventHandler<DialogClickEventArgs>[3];
        internal View CustomView;

        protected AlertDialog() { }

        public void SetMessage(string message) => MessageText = message;
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(0, text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => Set(1, text, handler);
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => Set(2, text, handler);

        internal void Set(int index, string text, EventHandler<DialogClickEventArgs> handler)
        {
            ButtonText[index] = text;
            Handlers[index] = handler;
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            /// <summary>
            /// The builder keeps nothing, so Create returns an empty dialog with no title, message
            /// or buttons.
            /// </summary>
            public AlertDialog Create() => new AlertDialog();
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) { }
        public int Progress { get; set; }
        public void SetProgressStyle(ProgressDialogStyle style) { }
    }

    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        internal readonly IOnDateSetListener Listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
        {
            Listener = listener;
            // The given date is ignored and a fixed title is set. Android opens the picker on the
            // date passed in.
            TitleText = "Datum wählen";
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AlertDialog : Android.App.AlertDialog
    {
        public new class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            public Builder(Context context) { }
            public Builder SetView(View view) { dialog.CustomView = view; return this; }
            /// <summary>
            /// Ignored, as with Dialog.SetCancelable: the back command still closes this dialog.
            /// </summary>
            public Builder SetCancelable(bool cancelable) => this;
            public Builder SetPositiveButton(string text, EventHandler<Android.App.DialogClickEventArgs> handler) { dialog.Set(0, text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<Android.App.DialogClickEventArgs> handler) { dialog.Set(1, text, handler); return this; }
            public AlertDialog Create() => dialog;
        }
    }
}
