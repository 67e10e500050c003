// The device runner: the host's part that plays the Android device for the app. It loads the app into
// its own AppDomain (its process), runs one UI thread with a message queue, keeps the activity stack,
// dialogs, toasts and the app's resources, prints the screen and takes one typed action a line.
// A device is not rebuilt; this is the stand-in that lets the app's own code run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using Symbol.XamarinEMDK.Barcode;

namespace DeviceRunner
{
    public static class Device
    {
        public static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        public static string Storage, Manufacturer, Package;
        public static bool Wifi, Killed;
        public static int VersionCode;
        public static readonly Resources Resources = new Resources();
        public static readonly Dictionary<string, string> Strings = new Dictionary<string, string>();
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        public static readonly List<string> Toasts = new List<string>(), Opened = new List<string>();
        public static readonly List<Scanner> Scanners = new List<Scanner>();
        public static PopupMenu Popup;
        public static TaskCompletionSource<ZXing.Result> Camera;
        public static Thread UiThread;
        static Assembly app;
        static string folder, crash;
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly CountingScheduler background = new CountingScheduler();

        public static Activity Top => Stack.LastOrDefault();

        internal static void Boot(string storage, string manufacturer, bool wifi)
        {
            Storage = storage;
            Manufacturer = manufacturer;
            Wifi = wifi;
            Directory.CreateDirectory(Path.Combine(storage, "Download"));
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            folder = AppDomain.CurrentDomain.BaseDirectory;
            var manifest = XDocument.Load(Path.Combine(folder, "AndroidManifest.xml")).Root;
            Package = (string)manifest.Attribute("package");
            VersionCode = (int)manifest.Attribute(A + "versionCode");
            foreach (var s in XDocument.Load(Path.Combine(folder, "Resources", "values", "strings.xml")).Root.Elements("string"))
                Strings[(string)s.Attribute("name")] = Unescape(s.Value);
            app = Assembly.Load("ZennoNor");
            // The app always runs in German culture here, whatever locale the host has.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("de-DE");
            UiThread = new Thread(Loop) { IsBackground = true, Name = "main" };
            UiThread.Start();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Post(() => Launch(null, new Intent(null, main), -1));
        }

        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length > 1 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                if (Killed) continue;
                var task = new Task(action);
                task.RunSynchronously(background);
                if (task.Exception != null)
                {
                    crash = task.Exception.InnerException.ToString();
                    Kill();
                }
            }
        }

        public static void Post(Action action)
        {
            if (!Killed && !queue.IsAddingCompleted) queue.Add(action);
        }

        public static void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == UiThread) action();
            else Post(action);
        }

        public static void Kill()
        {
            Killed = true;
            Stack.Clear();
            Dialogs.Clear();
            Popup = null;
        }

        internal static void Stop() => queue.CompleteAdding();

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        internal static void Invoke(Action action)
        {
            var done = new ManualResetEventSlim();
            Post(() => { try { action(); } finally { done.Set(); } });
            while (!done.Wait(50)) if (Killed) return;
        }

        /// <summary>Waits until the UI queue is empty; with background, until started tasks have ended too.</summary>
        internal static void Idle(bool background)
        {
            var until = DateTime.Now.AddMinutes(2);
            do
            {
                do Invoke(() => { }); while (queue.Count > 0 && !Killed);
                if (!background || Killed) return;
                Thread.Sleep(50);
            } while ((Device.background.Busy > 0 || queue.Count > 0) && DateTime.Now < until);
        }

        // ---- the app's resources ----

        static Type Nested(string kind) => app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("String") != null).GetNestedType(kind);

        static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();

        /// <summary>The resource names of one kind by id, read once from the app's Resource class.</summary>
        public static Dictionary<int, string> Names(string kind)
        {
            if (!names.TryGetValue(kind, out var map))
                names[kind] = map = Nested(kind)?.GetFields().ToDictionary(f => (int)f.GetValue(null), f => f.Name) ?? new Dictionary<int, string>();
            return map;
        }

        public static int IdOf(string reference)
        {
            if (reference == null || !reference.StartsWith("@+id/") && !reference.StartsWith("@id/")) return 0;
            var field = Nested("Id").GetField(reference.Substring(reference.IndexOf('/') + 1));
            return field != null ? (int)field.GetValue(null) : throw new CommandError("no id " + reference);
        }

        public static string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/")) return value;
            var name = value.Substring(8);
            if (!Strings.ContainsKey(name)) throw new Resources.NotFoundException("@string/" + name);
            return Strings[name];
        }

        /// <summary>A layout or menu resource file; menus may also be kept in layout/.</summary>
        public static XDocument Xml(int resource)
        {
            string name;
            var file = Names("Menu").TryGetValue(resource, out name) ? Path.Combine("menu", name)
                : Names("Layout").TryGetValue(resource, out name) ? Path.Combine("layout", name)
                : throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x"));
            return XDocument.Load(Path.Combine(folder, "Resources", file + ".xml"));
        }

        // ---- activities ----

        internal static void StartActivity(Activity from, Intent intent, int requestCode)
        {
            // An intent without a component is only listed as opened. Android would resolve it to
            // another app or throw ActivityNotFoundException.
            if (intent.Component == null) Opened.Add("view: " + intent.Data);
            else Post(() => Launch(from, intent, requestCode));
        }

        static void Launch(Activity caller, Intent intent, int requestCode)
        {
            var a = (Activity)Activator.CreateInstance(intent.Component);
            a.Intent = intent;
            a.Caller = caller;
            a.RequestCode = requestCode;
            a.Title = Text(intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label) ?? intent.Component.Name;
            Top?.Pause();
            Stack.Add(a);
            a.Create();
            if (Killed || a.IsFinishing) return;
            a.Resume();
            a.OptionsMenu = new Menu();
            a.OnCreateOptionsMenu(a.OptionsMenu);
        }

        internal static void Close(Activity a)
        {
            if (!Stack.Contains(a)) return;
            bool wasTop = a == Top;
            a.Pause();
            Stack.Remove(a);
            // The closed activity's dialogs are dropped silently, where Android reports a leaked
            // window.
            Dialogs.RemoveAll(d => d.Owner == a);
            var back = Top;
            if (wasTop && back != null)
            {
                back.Restart();
                if (a.RequestCode >= 0 && a.Caller == back) back.Deliver(a.RequestCode, a.ResultCode, a.ResultData);
                if (!Killed) back.Resume();
            }
            a.Destroy();
        }

        // ---- the runner's commands ----

        static View Find(string id)
        {
            int value = IdOf("@id/" + id);
            var dialog = Dialogs.LastOrDefault(d => d.Owner == Top) as AlertDialog;
            return dialog?.CustomView?.FindViewById(value) ?? Top?.FindViewById(value) ?? throw new CommandError("no view " + id);
        }

        static T Find<T>(string id) where T : View => Find(id) as T ?? throw new CommandError(id + " is no " + typeof(T).Name);

        /// <summary>A row number of the list or spinner ID.</summary>
        static int Row(AdapterView list, string n) =>
            int.TryParse(n, out var i) && i >= 0 && i < (list.Adapter?.Count ?? 0) ? i : throw new CommandError("no row " + n);

        internal static string Execute(string line)
        {
            var parts = line.Split(new[] { ' ' }, 3);
            string verb = parts[0], id = parts.Length > 1 ? parts[1] : "", rest = parts.Length > 2 ? parts[2] : "";
            string arg = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
            switch (verb)
            {
                case "tap":
                    var view = Find(id);
                    if (!view.Enabled) return id + " is disabled";
                    if (view is CheckBox box) box.Checked = !box.Checked;
                    view.PerformClick();
                    break;
                case "type": Find<TextView>(id).Text = rest; break;
                case "menu":
                    var item = Top.OptionsMenu?.Items.FirstOrDefault(i => i.Visible && i.ItemId == IdOf("@id/" + id));
                    if (item == null) return "no menu item " + id;
                    Top.OnOptionsItemSelected(item);
                    break;
                case "item": var list = Find<AdapterView>(id); list.PerformItemClick(Row(list, rest)); break;
                case "long": list = Find<AdapterView>(id); list.PerformLongClick(Row(list, rest)); break;
                case "pick": list = Find<Spinner>(id); list.SetSelection(Row(list, rest)); break;
                case "search": Find<SearchView>(id).Submit(rest); break;
                case "close": Find<SearchView>(id).Closed(); break;
                case "button":
                    var alert = Dialogs.LastOrDefault(d => d.Owner == Top) as AlertDialog;
                    int.TryParse(id, out int n);
                    if (alert == null || --n < 0 || n > 2 || alert.ButtonText[n] == null) return "no button " + id;
                    alert.Hide();
                    alert.Handlers[n]?.Invoke(alert, new DialogClickEventArgs(-1 - n));
                    break;
                case "popup":
                    var popup = Popup;
                    var entry = popup?.Menu.Items.FirstOrDefault(i => i.ItemId == IdOf("@id/" + id));
                    if (entry == null) return "no popup item " + id;
                    Popup = null;
                    popup.Click(entry);
                    break;
                case "date":
                    var picker = Dialogs.OfType<DatePickerDialog>().LastOrDefault();
                    if (picker == null) return "no date picker";
                    if (!DateTime.TryParseExact(id, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return "no date " + id;
                    picker.Hide();
                    picker.Listener.OnDateSet(null, date.Year, date.Month - 1, date.Day);
                    break;
                case "keys":
                    foreach (var c in arg) Top.OnKeyDown(Keycode.Unknown, new KeyEvent(c));
                    break;
                case "camera":
                    var camera = Camera;
                    if (camera == null) return "camera is not open";
                    Camera = null;
                    camera.SetResult(arg == "" ? null : new ZXing.Result(arg));
                    break;
                case "zebra":
                    var zebra = Scanners.LastOrDefault(z => z.Reading);
                    if (zebra == null) return "zebra scanner is not reading";
                    zebra.Scan(arg);
                    break;
                case "back":
                    if (Popup != null) Popup = null;
                    else if (Dialogs.Any(d => d.Owner == Top)) Dialogs.Remove(Dialogs.Last(d => d.Owner == Top));
                    else Top?.Finish();
                    break;
                case "start":
                    var type = app.GetTypes().FirstOrDefault(t => t.Name == id && typeof(Activity).IsAssignableFrom(t));
                    if (type == null) return "no activity " + id;
                    if (Top == null) Post(() => Launch(null, new Intent(null, type), -1));
                    else Top.StartActivity(new Intent(Top, type));
                    break;
                case "wait": case "show": break;
                default: return "unknown command " + verb;
            }
            return null;
        }

        static string Row(View row) =>
            string.Join(" | ", row.Tree().OfType<TextView>().Select(t => t.Text).Where(t => t != ""));

        internal static string Screen()
        {
            var s = new StringBuilder();
            var top = Top;
            if (top != null)
            {
                s.AppendLine("== " + top.GetType().Name + ": " + top.Title);
                foreach (var v in top.Content?.Tree() ?? Enumerable.Empty<View>())
                {
                    if (v.Id == 0 || v is Toolbar) continue;
                    string name = Names("Id")[v.Id], state = v.Enabled ? "" : " (disabled)";
                    if (v is CheckBox box) s.AppendLine($"{name}: [{(box.Checked ? "x" : " ")}] {box.Text}{state}");
                    else if (v is TextView t) s.AppendLine($"{name}: \"{t.Text}\"{state}");
                    else if (v is SearchView q) s.AppendLine($"{name}: search \"{q.Query}\"");
                    else if (v is AdapterView list)
                    {
                        int count = list.Adapter?.Count ?? 0;
                        s.AppendLine(list is Spinner ? $"{name}: spinner, chosen {list.SelectedItemPosition}" : $"{name}: {count} rows");
                        for (int i = 0; i < count; i++) s.AppendLine($"  {i}: {Row(list.Row(i))}");
                    }
                }
                var menu = top.OptionsMenu?.Items.Where(i => i.Visible).Select(i => $"{Names("Id")[i.ItemId]} \"{i.Title}\"{(i.Checkable ? i.IsChecked ? " [x]" : " [ ]" : "")}");
                if (menu != null && menu.Any()) s.AppendLine("menu: " + string.Join(", ", menu));
            }
            foreach (var d in Dialogs.Where(d => d.Owner == top))
            {
                s.AppendLine($"dialog: {d.TitleText} -- {d.MessageText}");
                if (d is AlertDialog a)
                {
                    for (int i = 0; i < 3; i++) if (a.ButtonText[i] != null) s.AppendLine($"  button {i + 1}: {a.ButtonText[i]}");
                    foreach (var v in a.CustomView?.Tree().Where(v => v.Id != 0) ?? Enumerable.Empty<View>())
                        s.AppendLine($"  {Names("Id")[v.Id]}: \"{(v as TextView)?.Text}\"");
                }
            }
            if (Popup != null) s.AppendLine("popup: " + string.Join(", ", Popup.Menu.Items.Select(i => $"{Names("Id")[i.ItemId]} \"{i.Title}\"")));
            if (Camera != null) s.AppendLine("camera: open");
            foreach (var t in Toasts) s.AppendLine("toast: " + t);
            foreach (var o in Opened) s.AppendLine(o);
            Toasts.Clear();
            Opened.Clear();
            if (crash != null) s.AppendLine("CRASH: " + crash);
            crash = null;
            if (Killed) s.AppendLine("process ended");
            return s.ToString();
        }
    }

    /// <summary>A command the runner can't carry out; the app goes on.</summary>
    class CommandError : Exception
    {
        public CommandError(string message) : base(message) { }
    }

    /// <summary>Awaited work comes back to the UI thread.</summary>
    class UiContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Device.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => Device.Invoke(() => d(state));
    }

    /// <summary>Tasks the app starts run on the thread pool; the runner's `wait` waits until none is left.</summary>
    class CountingScheduler : TaskScheduler
    {
        int busy;
        public int Busy => busy;

        protected override void QueueTask(Task task)
        {
            Interlocked.Increment(ref busy);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { TryExecuteTask(task); }
                finally { Interlocked.Decrement(ref busy); }
            });
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) =>
            Thread.CurrentThread == Device.UiThread && !taskWasPreviouslyQueued && TryExecuteTask(task);

        protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
    }

    /// <summary>The app's process: lives in its own AppDomain, so a new start begins with fresh state.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() => null;

        public string Boot(string storage, string manufacturer, bool wifi)
        {
            Device.Boot(storage, manufacturer, wifi);
            Device.Idle(false);
            return Screen();
        }

        public string Do(string line)
        {
            string answer = null;
            if (line == "wait") Device.Idle(true);
            else Device.Invoke(() =>
            {
                try { answer = Device.Execute(line); }
                catch (CommandError e) { answer = e.Message; }
            });
            Device.Idle(false);
            return (answer == null ? "" : answer + "\n") + Screen();
        }

        public bool Ended => Device.Killed;

        public void Stop() => Device.Stop();

        string Screen()
        {
            string screen = null;
            Device.Invoke(() => screen = Device.Screen());
            return screen ?? "process ended\n";
        }
    }

    /// <summary>Starts the app on the device, as its launcher icon does; Dispose ends its process.</summary>
    public sealed class DeviceApp : IDisposable
    {
        readonly AppDomain domain;
        readonly Host host;

        public DeviceApp(string storage, string manufacturer = "Google", bool wifi = true)
        {
            domain = AppDomain.CreateDomain("ZennoNor", null, AppDomain.CurrentDomain.SetupInformation);
            host = (Host)domain.CreateInstanceAndUnwrap(typeof(Host).Assembly.FullName, typeof(Host).FullName);
            Screen = host.Boot(Path.GetFullPath(storage), manufacturer, wifi);
        }

        public string Screen { get; private set; }
        public bool Ended => host.Ended;

        public string Do(string line) => Screen = host.Do(line);

        public void Dispose()
        {
            host.Stop();
            AppDomain.Unload(domain);
        }
    }

    static class Program
    {
        /// <summary>
        /// mono Mono.Android.exe [--storage DIR] [--manufacturer NAME] [--wifi on|off]; then one command a line.
        /// </summary>
        static int Main(string[] args)
        {
            string storage = "device/sdcard", manufacturer = "Google";
            bool wifi = true;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--storage") storage = args[i + 1];
                else if (args[i] == "--manufacturer") manufacturer = args[i + 1];
                else if (args[i] == "--wifi") wifi = args[i + 1] != "off";
            }
            var app = new DeviceApp(storage, manufacturer, wifi);
            Console.Write(app.Screen);
            string line;
            while ((line = Console.ReadLine()) != null && (line = line.Trim()) != "quit")
            {
                if (line == "") continue;
                Console.WriteLine("> " + line);
                if (app.Ended && line.StartsWith("start"))
                {
                    app.Dispose();
                    app = new DeviceApp(storage, manufacturer, wifi);
                    Console.Write(app.Screen);
                    if (line == "start MainActivity") continue;
                }
                Console.Write(app.Do(line));
            }
            app.Dispose();
            return 0;
        }
    }
}
