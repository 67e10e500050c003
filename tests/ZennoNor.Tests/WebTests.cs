/*
 * Covers the app's exchange with the KOST server: the configuration barcode, master-data sync,
 * refused logins, transfer of pending bookings and its lock, the status check and the update
 * check. Results are checked on both sides: in the app's database, and in the server's XML data
 * file, which ServerRows and Phone.Booked read. The update test edits that shared file and
 * restores it in a finally block, so later tests see the original data.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace ZennoNor.Tests
{
    [Collection("device")]
    public class WebTests
    {
        static int ServerRows(string table) => XDocument.Load(Servers.KostData).Root.Elements(table).Count();

        static void BookLocally(DeviceRunner.DeviceApp app, string remark)
        {
            // Records Tomaten with a remark and saves it as an INV booking for cost-centre choice
            // 1, which the server later shows as K100; the wait lets any transfer finish.
            Phone.Record(app, remark);
            app.Do("pick spinKostenstelle 1");
            app.Do("tap btnSaveINV");
            app.Do("wait");
        }

        [Fact]
        public void ConfigurationBarcodeStoresSettingsAndLoadsBusinessInfo()
        {
            using (var app = Phone.Start())
            {
                Phone.Scan(app, Phone.Config());
                Assert.Contains("Betriebsdaten geladen.", app.Do("wait"));
                Assert.Equal(Phone.Url, Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='WSURL'"));
                Assert.Equal("o79Hz+txUZJ9gTV7biyC8g==", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='WSUser'"));
                Assert.Equal("Kasse1", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='HandheldName'"));
                Assert.Equal("Hotel Seeblick", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='Adresse0'"));
                Assert.Contains("Benutzer: kueche", app.Screen);
                // A type 2 configuration barcode removes the settings menu item.
                Assert.DoesNotContain("mm_Settings", Phone.Scan(app, "KOST|2|0"));
            }
        }

        [Fact]
        public void SyncFillsMasterDataAndTellsTheCounts()
        {
            using (var app = Phone.Synced())
            {
                var s = app.Screen;
                // The expected counts come from the server file itself, so changes to its data do
                // not break the test.
                Assert.Contains(ServerRows("Kostenstellen") + " Kostenstellen importiert.", s);
                Assert.Contains(ServerRows("Stammdaten") + " Barcodes importiert.", s);
                Assert.Contains(ServerRows("EkaOhneBarcodes") + " Artikel ohne Barcode importiert.", s);
                Assert.Contains("Stammdaten aktualisiert (4711)", s);
                Assert.Equal("Küche", Phone.Sql("SELECT Bezeichnung FROM Kostenstellen WHERE KSCode='K100'"));
            }
        }

        [Fact]
        public void SyncWithoutServiceOrWithAWrongPasswordIsRefused()
        {
            using (var app = Phone.Start())
            {
                Assert.Contains("toast: Kein Webservice eingerichtet.", app.Do("menu mm_STDAbgleich"));
                // Same user but a different encrypted password, which the server refuses at sync
                // time.
                Phone.Scan(app, Phone.Config(login: "o79Hz+txUZJ9gTV7biyC8g==|AGMZSOSxYqTMobXlQ5eJew=="));
                app.Do("wait");
                app.Do("menu mm_STDAbgleich");
                Assert.Contains("Stammdaten nicht aktualisiert (4711)", app.Do("wait"));
                Assert.Contains("Anmeldung abgelehnt", Phone.Sql("SELECT Text2 FROM Log WHERE Text LIKE 'Stammdaten nicht%'"));
            }
        }

        [Fact]
        public void PendingBookingsAreTransferredAndMarked()
        {
            // Immediate transfer is off in these flags, so bookings stay on the device until sent
            // explicitly.
            using (var app = Phone.Synced("010111100"))
            {
                BookLocally(app, "Transfer-A");
                // Nothing reaches the server before the cloud booking menu is used.
                Assert.Null(Phone.Booked("Transfer-A"));
                app.Do("menu mm_CloudBooking");
                Assert.Contains("toast: Übertragung abgeschlossen.", app.Do("wait"));
                Assert.Equal("INV", (string)Phone.Booked("Transfer-A").Element("Art"));
                Assert.Equal("K100", (string)Phone.Booked("Transfer-A").Element("KsCode"));
                Assert.Equal("1", Phone.Sql("SELECT Uebertragen FROM Erf WHERE Bemerkung='Transfer-A'"));
            }
        }

        [Fact]
        public void ASecondTransferWhileOneRunsSaysItIsLocked()
        {
            // Port 0 takes a free port; the listener accepts connections but never answers, so the
            // first transfer hangs on it.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            using (var app = Phone.Synced("010111100"))
            {
                BookLocally(app, "Transfer-B");
                app.Do("start Settings");
                app.Do($"type WSURL http://127.0.0.1:{((IPEndPoint)silent.LocalEndpoint).Port}/kost.asmx");
                app.Do("tap btnSave");
                app.Do("menu mm_CloudBooking");
                // Gives the first transfer time to start before the second request.
                Thread.Sleep(500);
                Assert.Contains("Übertragung läuft bereits.", app.Do("menu mm_CloudBooking"));
                // Stopping the listener lets the hanging transfer fail, so the wait can return.
                silent.Stop();
                app.Do("wait");
            }
        }

        [Fact]
        public void StatusButtonFourShowsTheVersionAndSendsPendingBookings()
        {
            using (var app = Phone.Synced("010111100"))
            {
                BookLocally(app, "Status-4");
                var s = app.Do("tap btnStatus4");
                Assert.Contains("Webservice Version : 3.2.0", s);
                // The status check finds the pending booking and offers to send it with button 1.
                Assert.Contains("dialog: Webservice erreichbar -- Es gibt nicht übertragene Buchungen.", s);
                app.Do("button 1");
                app.Do("wait");
                Assert.Equal("INV", (string)Phone.Booked("Status-4").Element("Art"));
            }
            using (var app = Phone.Start(fresh: false, wifi: false))
                Assert.Contains("toast: Kein WLAN.", app.Do("tap btnStatus4"));
        }

        [Fact]
        public void UpdateCheckOpensTheDownloadOnlyForANewerVersion()
        {
            using (var app = Phone.Start())
            {
                // Before configuration there is no service to ask.
                Assert.Contains("toast: Keine Verbindung zum Webservice.", app.Do("menu mm_Update"));
                Phone.Scan(app, Phone.Config());
                Assert.Contains("dialog: Update -- Eine neue Version ist verfügbar.", app.Do("menu mm_Update"));
                Assert.Contains("browser: http://127.0.0.1:5181/Updates/ZennoNor-2.5.0.apk", app.Do("button 1"));
                var data = File.ReadAllText(Servers.KostData);
                try
                {
                    File.WriteAllText(Servers.KostData, data.Replace("<App>2.5.0</App>", "<App>2.4.1</App>"));
                    // With the server's version equal to the app's, no dialog appears.
                    Assert.DoesNotContain("dialog:", app.Do("menu mm_Update"));
                    // Built from the original text, so the version is back to the newer one but
                    // the file name is empty.
                    File.WriteAllText(Servers.KostData, data.Replace("<File>ZennoNor-2.5.0.apk</File>", "<File></File>"));
                    Assert.Contains("toast: Kein Update vorhanden.", app.Do("menu mm_Update"));
                }
                finally { File.WriteAllText(Servers.KostData, data); }
            }
        }
    }
}
