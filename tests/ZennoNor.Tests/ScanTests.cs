/*
 * Exercises recording on the main screen: wedge, camera and scanner-restart reads, the quantity
 * screen and its limit, unknown barcodes, the article list, batch and group barcodes, the history
 * view, entry deletion, log details and the auto-increment switch. Each test starts from
 * Phone.Synced, whose flags string picks the recording mode. It then drives the app with
 * DeviceApp.Do and checks both the returned screen text and the rows written to the app's
 * database. Where an upload is involved, the KOST server's data file is read as well.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ZennoNor.Tests
{
    [Collection("device")]
    public class ScanTests
    {
        /// <summary>
        /// Both barcodes are in the synced master data; Tomaten is the one Phone.Record scans.
        /// </summary>
        const string Tomaten = "4001234500011", Wasser = "4001234500028";

        [Fact]
        public void WedgeScanWithAutoIncrementRecordsOneUnit()
        {
            using (var app = Phone.Synced())
            {
                Assert.Contains("toast: Keine Einträge erfasst: 0", app.Do("tap btnStatus1"));
                // The default flags have auto-increment on, so the scan books one unit without a
                // quantity screen.
                var s = app.Do($"keys **{Tomaten}##");
                Assert.Contains("  0: 1 Kt Tomaten passiert, Dose", s);
                Assert.Contains("btnStatus1: \"1\"", s);
                Assert.Equal("1", Phone.Sql("SELECT MEKEH FROM ErfDetail"));
            }
        }

        [Fact]
        public void CameraScanAsksTheQuantity_ContinuousScanOpensTheCameraAgain()
        {
            // Flags 000111110 turn auto-increment off and continuous scan on, so a camera scan
            // asks for the quantity and the camera reopens after saving.
            using (var app = Phone.Synced("000111110"))
            {
                Assert.Contains("== InputAE", Phone.Scan(app, Tomaten));
                // The quantity is entered with a decimal comma.
                app.Do("type editViewMengeEKEH 2,5");
                var s = app.Do("tap btnSavenAE");
                Assert.Contains("  0: 2,5 Kt Tomaten passiert, Dose", s);
                Assert.Contains("camera: open", s);
                // A camera command with no code leaves the camera closed.
                Assert.DoesNotContain("camera: open", app.Do("camera"));
            }
        }

        [Fact]
        public void AQuantityOverTheLimitIsSavedOnlyAfterYes()
        {
            // Auto-increment is off; the limit of 500 comes from the configuration barcode's field
            // just before the flags.
            using (var app = Phone.Synced("000111100"))
            {
                app.Do($"keys **{Wasser}##");
                app.Do("type editViewMengeREZEH 501");
                Assert.Contains("dialog: Menge größer als 500.", app.Do("tap btnSavenAE"));
                // Button 2 declines and returns to the quantity screen with nothing saved; on the
                // second try button 1 saves 501.
                Assert.Contains("== InputAE", app.Do("button 2"));
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfDetail"));
                app.Do("tap btnSavenAE");
                Assert.Contains("  0: 501 Fl Mineralwasser, still", app.Do("button 1"));
            }
        }

        [Fact]
        public void InputOnlyInUnitLocksTheOtherQuantityAfterAScan()
        {
            // The leading 1 turns unit-only input on.
            using (var app = Phone.Synced("100111100"))
            {
                var s = app.Do($"keys **{Tomaten}##");
                Assert.Contains("editViewMengeREZEH: \"\" (disabled)", s);
                Assert.DoesNotContain("editViewMengeEKEH: \"\" (disabled)", s);
            }
        }

        [Fact]
        public void ZebraScannerReadsAndReadsOnceAfterItsRestart()
        {
            // This manufacturer value adds the scanner restart menu item, which a default start
            // lacks.
            using (var app = Phone.Synced(manufacturer: "Zebra Technologies"))
            {
                Assert.Contains("mm_ZebraScannerNeuStart", app.Screen);
                Assert.Contains("  0: 1 Kt Tomaten passiert, Dose", app.Do("zebra " + Tomaten));
                app.Do("menu mm_ZebraScannerNeuStart");
                // The read after the restart adds a second entry, so two rows are counted.
                app.Do("zebra " + Tomaten);
                Assert.Equal("2", Phone.Sql("SELECT count(*) FROM ErfDetail"));
            }
        }

        [Fact]
        public void AnUnknownBarcodeIsGivenToAnArticleAndUploaded()
        {
            using (var app = Phone.Synced("000111100"))
            {
                // An unknown code is logged, and a long click on that log row opens the barcode
                // list to assign it.
                Assert.Contains("  0: 900123 nicht gefunden.", app.Do("keys **900123##"));
                var list = app.Do("long lvLog 0");
                Assert.Contains("== BarcodeListe", list);
                // The row index depends on the server's master data, so RowOf looks Zitronen up
                // instead of using a fixed index.
                app.Do("long BCList " + Phone.RowOf(list, "BCList", "Zitronen"));
                app.Do("type editViewMengeEKEH 2");
                var s = app.Do("tap btnSavenAE");
                // Status button 3 counts barcodes assigned on the device but not yet uploaded;
                // after the sync below it reads 0.
                Assert.Contains("btnStatus3: \"1\"", s);
                Assert.Equal("Zitronen", Phone.Sql("SELECT EKA FROM Stammdaten WHERE Barcode='900123'"));
                app.Do("menu mm_STDAbgleich");
                app.Do("wait");
                // Single also proves the sync uploaded the barcode exactly once.
                var article = XDocument.Load(Servers.KostData).Root.Elements("Stammdaten").Single(e => (string)e.Element("Barcode") == "900123");
                Assert.Equal("Zitronen", (string)article.Element("EKA"));
                Assert.Contains("toast: Neue Barcodes: 0", app.Do("tap btnStatus3"));
            }
        }

        [Fact]
        public void TheArticleListSearchesAndRecordsByLongClick()
        {
            using (var app = Phone.Synced("000111100"))
            {
                app.Do("menu mm_Artikelliste");
                Assert.Contains("BCList: 1 rows", app.Do("search BCSearch Rinder"));
                // Closing the search removes the filter, so the list no longer has one row.
                Assert.DoesNotContain("BCList: 1 rows", app.Do("close BCSearch"));
                app.Do("search BCSearch Rinder");
                app.Do("long BCList 0");
                app.Do("type editViewMengeEKEH 3");
                Assert.Contains("  0: 3 Ltr Rinderfond, hausgemacht", app.Do("tap btnSavenAE"));
                // An entry made from the article list is stored with Art P.
                Assert.Equal("P", Phone.Sql("SELECT Art FROM ErfDetail"));
            }
        }

        [Fact]
        public void BatchesAreRecordedAtOnceAndDeletedByLongClick()
        {
            using (var app = Phone.Synced())
            {
                // Batch barcodes are pipe-separated and are recorded at once, without a quantity
                // screen.
                Assert.Contains("  0: Charge Petersilie erfasst.", Phone.Scan(app, "WEC|5|2026-12-01|E-501|Petersilie|Gemuesehof"));
                Assert.Equal("WE", Phone.Sql("SELECT Art FROM ErfProd"));
                Assert.Contains("dialog: Charge löschen -- Petersilie", app.Do("long lvLog 0"));
                app.Do("button 1");
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfProd"));
            }
        }

        [Fact]
        public void GroupBarcodesOpenAGroupAndTheCurrentOneBooksIt()
        {
            using (var app = Phone.Synced())
            {
                Assert.Contains("Gruppe : PFL|77|Mittag", Phone.Scan(app, "PFL|77|Mittag"));
                // Adds one entry to the open group, which the next group barcode then reports.
                Phone.Scan(app, "WEC|5|2026-12-01|E-501|Petersilie|Gemuesehof");
                var s = Phone.Scan(app, "PFL|78|Abend");
                Assert.Contains("dialog: Gruppe Abend -- Offene Gruppe mit 1 Einträge.", s);
                Assert.Contains("button 3: Neue Gruppe", s);
                // Button 3 starts the new group: it becomes AktuellePFL, and the open group's
                // entries are dropped.
                app.Do("button 3");
                Assert.Equal("PFL|78|Abend", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='AktuellePFL'"));
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfProd"));
                Phone.Scan(app, "WEC|6|2026-12-02|E-502|Zitronen|Obsthof");
                // Scanning the current group's barcode again books the group; immediate transfer
                // is on by default, so after the wait it is marked transferred and AktuellePFL is
                // cleared.
                Phone.Scan(app, "PFL|78|Abend");
                app.Do("wait");
                Assert.Equal("PFL", Phone.Sql("SELECT Art FROM Erf"));
                Assert.Equal("1", Phone.Sql("SELECT Uebertragen FROM Erf"));
                Assert.Equal("", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='AktuellePFL'"));
            }
        }

        [Fact]
        public void HistoryShowsDetailAndSumsAndEditsOrDeletesEntries()
        {
            using (var app = Phone.Synced())
            {
                app.Do($"keys **{Tomaten}##");
                app.Do($"keys **{Tomaten}##");
                Assert.Contains("LVVerlauf: 2 rows", app.Do("tap btnStatus1"));
                var sums = app.Do("tap btnSwitch");
                // Two single-unit scans sum to 2 in the sums view.
                Assert.Contains("  0: Tomaten passiert | Dose | 2 | Kt", sums);
                // Sum rows reject editing, so the test switches back to the detail view to edit.
                Assert.Contains("toast: Summenzeilen können nicht geändert werden.", app.Do("long LVVerlauf 0"));
                app.Do("tap btnSwitch");
                app.Do("long LVVerlauf 0");
                app.Do("type numEKEH 5");
                // Row 0 changes from 1 to 5, which also writes a log line with the new text.
                Assert.Contains("  0: Tomaten passiert | Dose | 5 | Kt", app.Do("tap btnSpeichern"));
                Assert.Equal("1", Phone.Sql("SELECT count(*) FROM Log WHERE Text='5 Kt Tomaten passiert, Dose'"));
                app.Do("tap btnSwitch");
                var ask = app.Do("menu menuKeyDELETE");
                Assert.Contains("dialog: Eintrag löschen", ask);
                // Back in the sums view the total is 5 + 1 = 6, and deleting there removes every
                // detail row behind that sum.
                Assert.Contains("LVVerlauf: 1 rows\n  0: Tomaten passiert | Dose | 6 | Kt", ask);
                Assert.Contains("== MainActivity", app.Do("button 1"));
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfDetail"));
            }
        }

        [Fact]
        public void EditAeMenuDeletesTheEntryAfterItsDialog()
        {
            using (var app = Phone.Synced())
            {
                app.Do($"keys **{Tomaten}##");
                Assert.Contains("== EditAE", app.Do("long lvLog 0"));
                Assert.Contains("dialog: Eintrag löschen?", app.Do("menu menu_quit"));
                // Button 2 keeps the entry; only confirming with button 1 deletes it.
                app.Do("button 2");
                Assert.Equal("1", Phone.Sql("SELECT count(*) FROM ErfDetail"));
                app.Do("menu menu_quit");
                Assert.Contains("== MainActivity", app.Do("button 1"));
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfDetail"));
            }
        }

        [Fact]
        public void LogLongClicksToastTheirDetail()
        {
            using (var app = Phone.Synced())
            {
                // After a sync the first two log rows carry the web and log details.
                Assert.Contains("toast: Web: OK", app.Do("long lvLog 0"));
                Assert.Contains("toast: Log: ", app.Do("long lvLog 1"));
            }
            using (var app = Phone.Start())
            {
                // A fresh start has no service URL, so status button 4 logs an error row.
                app.Do("tap btnStatus4");
                Assert.Contains("toast: Error: Keine Webservice URL eingerichtet.", app.Do("long lvLog 0"));
            }
        }

        [Fact]
        public void AutoIncrementMenuSwitchesTheModeAndStoresIt()
        {
            using (var app = Phone.Synced())
            {
                // Auto-increment is on by default, so the menu switches it off and stores 0.
                var s = app.Do("menu mm_AutoIncrement");
                Assert.Contains("  0: Mengeneingabe bei jedem Scan.", s);
                Assert.Contains("mm_AutoIncrement \"Scan zählt eins\" [ ]", s);
                Assert.Equal("0", Phone.Sql("SELECT Wert FROM Einstellungen WHERE Name='ScannerAutoIncrement'"));
                Assert.Contains("== InputAE", app.Do($"keys **{Tomaten}##"));
            }
        }

        [Fact]
        public void StoredLogRowsShowAfterClearingAndAfterARestart()
        {
            using (var app = Phone.Synced())
            {
                var s = app.Do("menu mm_LoeschLog");
                // Clearing keeps one row for the clearing note itself.
                Assert.Contains("lvLog: 1 rows", s);
                Assert.Contains("  0: Protokoll gelöscht.", s);
                // The old rows move to a separate table; in LIKE the underscore matches any one
                // character, so any table named Log plus at least one more character is counted.
                Assert.Equal("1", Phone.Sql("SELECT count(*) FROM sqlite_master WHERE name LIKE 'Log_%'"));
                app.Do($"keys **{Tomaten}##");
                app.Do("back");
                // Back followed by start relaunches the main screen, which reloads the stored
                // rows: the scan and the clearing note.
                s = app.Do("start MainActivity");
                Assert.Contains("1 Kt Tomaten passiert, Dose", s);
                Assert.Contains("Protokoll gelöscht.", s);
            }
        }
    }
}
