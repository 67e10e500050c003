using System.Linq;
using System.Xml.Linq;
using DeviceRunner;
using Xunit;

namespace ZennoNor.Tests
{
    [Collection("device")]
    public class BookingTests
    {
        /// <summary>
        /// Article barcode that several tests scan with the keys command, placed between ** and ##.
        /// </summary>
        const string Tomaten = "4001234500011";

        [Fact]
        public void ContinueBooksTheGroupOrOpensSaveAeOrSaysNothingIsRecorded()
        {
            using (var app = Phone.Synced())
            {
                // Nothing is recorded yet, so Continue only gives a toast. With a PFL group it
                // returns to MainActivity, and once an article is scanned it opens SaveAE.
                Assert.Contains("toast: Keine Einträge zum Buchen.", app.Do("menu mm_Continue"));
                Phone.Scan(app, "PFL|80|Bankett");
                Phone.Scan(app, "WEC|7|2026-12-03|E-501|Petersilie|Gemuesehof");
                Assert.Contains("== MainActivity", app.Do("menu mm_Continue"));
                app.Do("wait");
                Assert.Equal("PFL", Phone.Sql("SELECT Art FROM Erf"));
                app.Do($"keys **{Tomaten}##");
                Assert.Contains("== SaveAE", app.Do("menu mm_Continue"));
            }
        }

        [Fact]
        public void SaveAeListsTheUsersCostCentresFiltersThemAndRemembersTheLast()
        {
            using (var app = Phone.Synced())
            {
                var s = Phone.Record(app, "Liste");
                // Entry 0 is K200, so tests that book without picking a cost centre expect K200 as
                // KsCode.
                Assert.Contains("spinKostenstelle: spinner, chosen 0\n  0: K200 | Bar\n  1: K100 | Küche\n  2: K300 | Restaurant\n", s);
                // The search narrows the list, so K300 moves to index 0. Closing the search puts
                // the full list back with K300 at index 2.
                Assert.Contains("  0: K300 | Restaurant\nsearchKstAE", app.Do("search searchKstAE Rest"));
                Assert.Contains("  2: K300 | Restaurant", app.Do("close searchKstAE"));
                // Index 1 is K100. After booking, a new record opens with the spinner already on
                // 1, so the last pick is remembered.
                app.Do("pick spinKostenstelle 1");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                Assert.Contains("spinKostenstelle: spinner, chosen 1", Phone.Record(app, "Wieder"));
            }
        }

        [Fact]
        public void AllCostCentresWithTheMainStoreBlockTransfersFromIt()
        {
            using (var app = Phone.Start())
            {
                // Uses Phone.Start rather than Synced and scans a config with another login, whose
                // cost centres are the Hauptlager and K400.
                Phone.Scan(app, Phone.Config(login: "XG2SOSWL4AvD42gc9vMDag==|XG2SOSWL4Avr434YjhGjHQ=="));
                app.Do("wait");
                app.Do("menu mm_STDAbgleich");
                app.Do("wait");
                var s = Phone.Record(app, "Lager");
                Assert.Contains("  0: Hauptlager\n  1: K400 | Bankett\n", s);
                Assert.Contains("btnSaveSLWB: \"Umbuchung\" (disabled)", s);
                Assert.DoesNotContain("(disabled)", app.Do("pick spinKostenstelle 1"));
            }
        }

        [Fact]
        public void EachButtonBooksItsTypeAndSendsItAtOnce()
        {
            using (var app = Phone.Synced())
            {
                foreach (var (button, art) in new[] { ("btnSaveINV", "INV"), ("btnSaveBST", "BST"), ("btnSaveWEG", "WEG"), ("btnSavePERS", "PERS") })
                {
                    // Each pass records under its own label, so Booked finds exactly that pass's
                    // booking.
                    Phone.Record(app, "Knopf-" + art);
                    app.Do("tap " + button);
                    // The number comes from AEUebernehmen2, which takes the highest Nr stored plus
                    // one. On an empty Buchungen table this is 1001.
                    Assert.Contains("Liste übertragen (Nr. ", app.Do("wait"));
                    Assert.Equal(art, (string)Phone.Booked("Knopf-" + art).Element("Art"));
                    Assert.Equal("K200", (string)Phone.Booked("Knopf-" + art).Element("KsCode"));
                }
                // All four bookings went out at once, so no Erf row is left without Uebertragen.
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM Erf WHERE Uebertragen IS NULL"));
            }
        }

        [Fact]
        public void ARefusedBookingStaysUntransferredAndTheLogSaysWhy()
        {
            using (var app = Phone.Synced())
            {
                app.Do("start Settings");
                app.Do("type WSPass falsch");
                app.Do("tap btnSave");
                Phone.Record(app, "Abgelehnt");
                app.Do("tap btnSaveINV");
                Assert.Contains("Fehler vom ERP-System: Anmeldung abgelehnt", app.Do("wait"));
                Assert.Null(Phone.Booked("Abgelehnt"));
                Assert.Equal("1", Phone.Sql("SELECT count(*) FROM Erf WHERE Uebertragen IS NULL"));
            }
        }

        [Fact]
        public void TransferPicksTheSecondCostCentreAndBooksBoth()
        {
            using (var app = Phone.Synced())
            {
                Phone.Record(app, "Umbuchung");
                var pick = app.Do("tap btnSaveSLWB");
                // The list leaves out K200, the booking's own cost centre. A long press on index 1
                // makes K300 the second cost centre.
                Assert.Contains("listViewKST: 2 rows\n  0: K100 | Küche\n  1: K300 | Restaurant", pick);
                app.Do("long listViewKST 1");
                app.Do("wait");
                var b = Phone.Booked("Umbuchung");
                Assert.Equal("SLWB", (string)b.Element("Art"));
                Assert.Equal("K200", (string)b.Element("KsCode"));
                Assert.Equal("K300", (string)b.Element("KsCode2"));
            }
        }

        [Fact]
        public void ProductionItemsLockDisposalAndOrder_NegativeOnesLockInventory()
        {
            using (var app = Phone.Synced("000111100"))
            {
                app.Do("keys **4001234500035##");
                app.Do("type editViewMengeEKEH 1");
                app.Do("tap btnSavenAE");
                var s = Phone.Record(app, "Gesperrt", "-2");
                Assert.Contains("btnSaveBST: \"Bestellung\" (disabled)", s);
                Assert.Contains("btnSaveWEG: \"Schwund\" (disabled)", s);
                Assert.Contains("btnSaveINV: \"Inventur\" (disabled)", s);
                // The text counts one production item, from the scan with quantity 1 above, and
                // one negative quantity. Only Personal stays open, since neither lock covers it.
                Assert.Contains("txtCount: \"1 Produktionsartikel erfasst: Schwund und Bestellung gesperrt.\n1 negative Mengen erfasst: Inventur gesperrt.\"", s);
                Assert.DoesNotContain("btnSavePERS: \"Personal\" (disabled)", s);
            }
        }

        [Fact]
        public void ADateBeforeThePeriodWarnsAndIsShownAsBooked()
        {
            using (var app = Phone.Synced("010111100"))
            {
                Phone.Record(app, "Altdatum");
                Assert.Contains("dialog: Datum wählen", app.Do("tap btnEditDatum"));
                // The chosen date lies before the end of the closed period named in the dialog.
                // The app warns but still shows the date, and button 1 accepts it.
                var s = app.Do("date 2025-12-24");
                Assert.Contains("dialog: Buchungsdatum -- Die Periode ist abgeschlossen bis 01.01.2026", s);
                Assert.Contains("txtDatum: \"24.12.2025\"", s);
                app.Do("button 1");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                // AngelegtAm keeps the chosen date, not the day of booking.
                Assert.StartsWith("2025-12-24", Phone.Sql("SELECT AngelegtAm FROM Erf"));
            }
        }

        [Fact]
        public void ACostCentreBarcodeBooksTheEntriesWithTheConfiguredType()
        {
            using (var app = Phone.Synced())
            {
                // Scanning a cost-centre barcode with nothing recorded only gives the empty-list
                // message.
                Assert.Contains("  0: Keine Einträge zum Buchen.", app.Do("keys **9900000000200##"));
                app.Do("start Settings2");
                app.Do("pick spinKSTGLNAktion 2");
                app.Do("pick spinKostenstelle 1");
                app.Do("menu menuKeySAVE");
                app.Do($"keys **{Tomaten}##");
                app.Do("keys **9900000000200##");
                app.Do("wait");
                // The settings chosen by index show up here as Art SLWB from K200 to K100.
                // Uebertragen 1 means the scan sent the booking at once.
                Assert.Equal("SLWB|K200|K100|1", Phone.Sql("SELECT Art || '|' || KSCode || '|' || KSCode2 || '|' || Uebertragen FROM Erf"));
            }
        }

        [Fact]
        public void TheBookingsListShowsRowsAndItsPopupShowsDeletesAndContinues()
        {
            using (var app = Phone.Synced("010111100"))
            {
                Phone.Record(app, "Offen");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                var s = app.Do("tap btnStatus2");
                // A freshly sent booking still shows the status Offen in the list.
                Assert.Contains("LVErfassungen: 1 rows\n  0: Inventur | Bar | Offen | ", s);
                Assert.Contains(" | offen seit ", s);
                Assert.Contains("popup: menu_auszaehlung", app.Do("item LVErfassungen 0"));
                var shown = app.Do("popup menu_auszaehlung");
                Assert.Contains("== Verlauf", shown);
                Assert.Contains("  0: Tomaten passiert | Dose | 1 | Kt", shown);
                app.Do("back");
                app.Do("item LVErfassungen 0");
                app.Do("popup menu_continue");
                Assert.Contains("== MainActivity", app.Do("button 1"));
                // Continue takes the booking back into editing. The Erf row goes away and its one
                // position stays in ErfDetail with EId null.
                Assert.Equal("0|1", Phone.Sql("SELECT (SELECT count(*) FROM Erf) || '|' || (SELECT count(*) FROM ErfDetail WHERE EId IS NULL)"));
                app.Do("menu mm_Continue");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                app.Do("menu mm_Booking");
                app.Do("item LVErfassungen 0");
                app.Do("popup menu_ditchErfass");
                Assert.Contains("LVErfassungen: 0 rows", app.Do("button 1"));
                // Ditching removes the booking together with its positions.
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM ErfDetail"));
            }
        }

        [Fact]
        public void TransferredBookingsAreCopiedSentAgainInTheirPeriodAndDeleted()
        {
            using (var app = Phone.Synced())
            {
                Phone.Record(app, "Kopie");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                app.Do("menu mm_Booking");
                app.Do("item LVErfassungen 0");
                app.Do("popup menu_continue");
                app.Do("button 1");
                // For a booking already transferred, Continue keeps the Erf row and copies its
                // position as a detached ErfDetail row.
                Assert.Equal("1|1", Phone.Sql("SELECT (SELECT count(*) FROM Erf) || '|' || (SELECT count(*) FROM ErfDetail WHERE EId IS NULL)"));
                app.Do("menu mm_Booking");
                app.Do("item LVErfassungen 0");
                Assert.Contains("Soll diese Buchung erneut übertragen werden?", app.Do("popup menu_transfer"));
                app.Do("button 1");
                // Confirming the resend clears Uebertragen, so CloudBooking sends it again.
                Assert.Equal("", Phone.Sql("SELECT Uebertragen FROM Erf"));
                app.Do("menu mm_CloudBooking");
                app.Do("wait");
                Assert.Equal(2, XDocument.Load(Servers.KostData).Root.Elements("Buchungen").Count(b => (string)b.Element("Bemerkung") == "Kopie"));
                app.Do("menu mm_Booking");
                app.Do("menu menu_ErfDelete");
                Assert.Contains("LVErfassungen: 0 rows", app.Do("button 1"));
            }
        }

        [Fact]
        public void MaintenanceHidesBookingsTransferredOverFiveWeeksAgo()
        {
            using (var app = Phone.Synced("011111101"))
            {
                Phone.Record(app, "Alt");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                Phone.Record(app, "Neu");
                app.Do("tap btnSaveINV");
                app.Do("wait");
                // Moves the transfer time of one booking back beyond the five-week limit in the
                // test name. Opening the list then hides it and sets its Status to alt.
                Phone.Sql("UPDATE Erf SET UebertragenAm='2025-01-01 10:00:00' WHERE Bemerkung='Alt'");
                var s = app.Do("menu mm_Booking");
                Assert.Contains("LVErfassungen: 1 rows\n  0: Inventur | Bar | Neu", s);
                Assert.Equal("alt", Phone.Sql("SELECT Status FROM Erf WHERE Bemerkung='Alt'"));
            }
        }
    }
}
