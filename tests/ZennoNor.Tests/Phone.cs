/*
 * Starts two stub server processes once for the device test collection and supplies the helpers
 * the device tests use to drive the app and inspect its state. Servers launches each stub with
 * dotnet, blocks until its port accepts connections, and kills both when the collection ends.
 * Phone wipes the emulated storage and database for a fresh start, builds configuration barcodes,
 * and sends wedge and camera scans through DeviceApp.Do commands. It reads results back from the
 * app's SQLite file or from the KOST server's XML data file. Tests run one at a time because they
 * share these ports, folders and the single database file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using DeviceRunner;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZennoNor.Tests
{
    /// <summary>Starts the KOST and mail stand-ins once for all tests.</summary>
    public sealed class Servers : IDisposable
    {
        /// <summary>
        /// Shared root for test data; the emulated storage, the KOST data folder and the mail
        /// folder all sit below it.
        /// </summary>
        public static readonly string Root = "/tmp/zennonor-tests";
        public static readonly string KostData = Path.Combine(Root, "kost", "kost.xml");
        public static readonly string Mail = Path.Combine(Root, "mail");
        readonly Process kost, mail;

        public Servers()
        {
            // Climbs five directories from the test assembly's folder to reach stubs, so this
            // depends on the build output staying at that depth.
            var stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            // Only the mail folder is wiped, so NewestMail sees mail from this run alone; the KOST
            // data file is left in place.
            if (Directory.Exists(Mail)) Directory.Delete(Mail, true);
            // Port 5181 must match Phone.Url, and Run waits on the same port that is passed in
            // --urls.
            kost = Run(Path.Combine(stubs, "KostServer/bin/Debug/net10.0/KostServer.dll"), "--urls http://127.0.0.1:5181 --data " + Path.GetDirectoryName(KostData), 5181);
            mail = Run(Path.Combine(stubs, "MailServer/bin/Debug/net10.0/MailServer.dll"), "--data " + Mail, 587, Path.Combine(stubs, "MailServer/openssl.cnf"));
        }

        static Process Run(string dll, string args, int port, string openSslConf = null)
        {
            // Output is redirected and then drained asynchronously by BeginOutputReadLine, which
            // keeps the child from blocking on a full pipe.
            var start = new ProcessStartInfo("dotnet", $"\"{dll}\" {args}") { UseShellExecute = false, RedirectStandardOutput = true };
            if (openSslConf != null) start.EnvironmentVariables["OPENSSL_CONF"] = openSslConf;
            var p = Process.Start(start);
            p.BeginOutputReadLine();
            // Polls every 200 ms for up to 60 seconds; a refused connect raises SocketException
            // and the loop retries, and the first successful connect returns the process.
            for (var until = DateTime.Now.AddSeconds(60); DateTime.Now < until; Thread.Sleep(200))
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { }
            }
            throw new TimeoutException(dll + " did not start");
        }

        /// <summary>
        /// Runs once after the last test of the device collection, since xUnit owns this fixture
        /// through ICollectionFixture.
        /// </summary>
        public void Dispose()
        {
            kost.Kill();
            mail.Kill();
        }
    }

    /// <summary>
    /// Classes marked with this collection share one Servers instance, and with parallelization
    /// disabled their tests do not overlap.
    /// </summary>
    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<Servers> { }

    static class Phone
    {
        public const string Url = "http://127.0.0.1:5181/kost.asmx";
        /// <summary>User "kueche" and password "geheim1", encrypted as the configuration barcode carries them.</summary>
        public const string Login = "o79Hz+txUZJ9gTV7biyC8g==|VfAmbPe72tlPEVVogQ2MeA==";
        public static readonly string Storage = Path.Combine(Servers.Root, "sdcard");
        /// <summary>
        /// Recomputed on each read; the app and Sql use the same file, so a query after Dispose
        /// sees what the app left behind.
        /// </summary>
        public static string Database => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "kost.db3");

        /// <summary>The configuration barcode: flags are unit-only, auto-increment, immediate transfer,
        /// ignore certificate errors, web log, log, settings menu, continuous scan, maintenance.</summary>
        public static string Config(string flags = "011111100", string login = Login) =>
            $"KOST|1|{Url}|4711|{login}|Kasse1|0|500|{flags}";

        public static DeviceApp Start(bool fresh = true, string manufacturer = "Google", bool wifi = true)
        {
            // With fresh false the previous run's database and storage are kept, which the restart
            // tests need.
            if (fresh)
            {
                if (Directory.Exists(Storage)) Directory.Delete(Storage, true);
                File.Delete(Database);
            }
            return new DeviceApp(Storage, manufacturer, wifi);
        }

        /// <summary>A fresh start, configured by a scanned configuration barcode and synchronised.</summary>
        public static DeviceApp Synced(string flags = "011111100", string manufacturer = "Google")
        {
            var app = Start(manufacturer: manufacturer);
            Scan(app, Config(flags));
            // Lets the configuration load finish before the sync menu is chosen, so the returned
            // app already holds master data after the second wait.
            app.Do("wait");
            app.Do("menu mm_STDAbgleich");
            app.Do("wait");
            return app;
        }

        /// <summary>The booking with this remark as the KOST stand-in stored it, or null.</summary>
        public static XElement Booked(string remark) =>
            XDocument.Load(Servers.KostData).Root.Elements("Buchungen").FirstOrDefault(b => (string)b.Element("Bemerkung") == remark);

        /// <summary>Records Tomaten (with a quantity when the quantity screen asks), opens SaveAE and gives the remark.</summary>
        public static string Record(DeviceApp app, string remark, string quantity = null)
        {
            // The ** and ## around the digits make this a wedge scan of the Tomaten barcode, the
            // same form the scan tests send.
            app.Do("keys **4001234500011##");
            if (quantity != null) { app.Do("type editViewMengeEKEH " + quantity); app.Do("tap btnSavenAE"); }
            app.Do("menu mm_Continue");
            return app.Do("type editBemerkung " + remark);
        }

        public static string Scan(DeviceApp app, string code)
        {
            app.Do("tap btnKameraScan");
            return app.Do("camera " + code);
        }

        /// <summary>The number of the first row of list ID whose text contains the given text.</summary>
        public static int RowOf(string screen, string id, string text)
        {
            var lines = screen.Split('\n');
            // Screens list a header line "id: N rows" followed by rows indented two spaces as "
            // index: text"; a missing header gives -1 + 1 = 0, and the loop then stops at the
            // first unindented line and throws.
            int i = Array.FindIndex(lines, l => l.StartsWith(id + ":")) + 1;
            for (; i < lines.Length && lines[i].StartsWith("  "); i++)
                if (lines[i].Contains(text)) return int.Parse(lines[i].Trim().Split(':')[0]);
            throw new Xunit.Sdk.XunitException($"no row with {text} in {id}:\n{screen}");
        }

        public static string Sql(string query)
        {
            // Opens a new connection per query and returns only the first column of the first row;
            // Convert.ToString turns null and DBNull into an empty string.
            using (var con = new SqliteConnection("Data Source=" + Database))
            {
                con.Open();
                using (var cmd = new SqliteCommand(query, con))
                    return Convert.ToString(cmd.ExecuteScalar());
            }
        }
    }
}
