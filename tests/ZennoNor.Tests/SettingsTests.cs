/*
 * Checks the settings screens and maintenance actions: saving every field, reset, backup and
 * restore, mail to support, handling of a damaged database, and the web service screen. Tests read
 * stored values back through Setting and confirm them after a restart with Phone.Start(fresh:
 * false), which keeps the database. Mail results are read from the files the mail server writes
 * below Servers.Mail.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ZennoNor.Tests
{
    [Collection("device")]
    public class SettingsTests
    {
        /// <summary>
        /// Returns the empty string when the setting is absent, since Phone.Sql maps a missing row
        /// to it.
        /// </summary>
        static string Setting(string name) => Phone.Sql($"SELECT Wert FROM Einstellungen WHERE Name='{name}'");

        /// <summary>
        /// Takes the file whose name sorts last; Last throws if no mail was written.
        /// </summary>
        static string NewestMail() => File.ReadAllText(Directory.GetFiles(Servers.Mail, "*.eml").OrderBy(f => f).Last());

        static string Download => Path.Combine(Phone.Storage, "Download");

        [Fact]
        public void Settings2SavesEveryFieldAndARestartReadsThemBack()
        {
            using (var app = Phone.Synced())
            {
                app.Do("menu mm_Settings");
                // Each check box flips the value that the default flags 011111100 gave it.
                foreach (var c in new[] { "type fldhhName Kasse9", "pick spinKSTGLNAktion 4", "pick spinKostenstelle 2", "tap chkScanner",
                    "tap chkZertError", "tap chkWEB", "tap chkEinheit", "tap chkContScan", "tap chkWartungKill", "type fldGrenzwert 750",
                    "type txtBCode 4712", "type txtPASS neu1" })
                    app.Do(c);
                Assert.Contains("== MainActivity", app.Do("menu menuKeySAVE"));
            }
            // Spinner choice 4 is stored as 5 and choice 2 as K300; the three tapped boxes that
            // started at 1 read 0, the three that started at 0 read 1, and AnzeigeLogging,
            // untapped, stays 1.
            Assert.Equal("5|K300|0|0|0|1|1|1|1|750|4712", string.Join("|", new[] { "KSTGLNAktion", "SLWBKST", "SofortUebertragen",
                "IgnoreCertifikateErrors", "AnzeigeWEB", "AnzeigeLogging", "EingabeNurInEinheit", "ContinuousScan", "WartungKill35",
                "Eingabegrenzwert", "WSBCode" }.Select(Setting)));
            // Changing the password leaves the stored, encrypted user name unchanged.
            Assert.Equal("o79Hz+txUZJ9gTV7biyC8g==", Setting("WSUser"));
            using (var app = Phone.Start(fresh: false))
            {
                var s = app.Do("menu mm_Settings");
                Assert.Contains("fldhhName: \"Kasse9\"", s);
                Assert.Contains("spinKSTGLNAktion: spinner, chosen 4", s);
                Assert.Contains("spinKostenstelle: spinner, chosen 2", s);
                Assert.Contains("chkScanner: [ ]", s);
                Assert.Contains("chkEinheit: [x]", s);
                Assert.Contains("fldGrenzwert: \"750\"", s);
                // The screen shows the user name in plain text while the database holds the
                // encrypted form.
                Assert.Contains("txtUSER: \"kueche\"", s);
                Assert.Contains("txtPASS: \"neu1\"", s);
            }
        }

        [Fact]
        public void ResetDeletesTheDatabaseAndEndsTheApp()
        {
            using (var app = Phone.Synced())
            {
                app.Do("menu mm_Settings");
                Assert.Contains("dialog: Zurücksetzen", app.Do("menu menuKeyRESET"));
                // Confirming ends the process and removes the database file.
                Assert.Contains("process ended", app.Do("button 1"));
                Assert.False(File.Exists(Phone.Database));
            }
            using (var app = Phone.Start(fresh: false))
                Assert.Equal("0", Phone.Sql("SELECT count(*) FROM Kostenstellen"));
        }

        [Fact]
        public void BackupCopiesTheDatabaseToDownloadAndRestoreBringsItBack()
        {
            using (var app = Phone.Synced())
            {
                app.Do("menu mm_Settings");
                app.Do("menu menuKeyBACKUP");
                Assert.Contains("Backup nach " + Download + "/AE-Backup-", app.Do("button 1"));
                // Single also checks that exactly one backup was written.
                var backup = Directory.GetFiles(Download, "AE-Backup-*.db3").Single();
                app.Do("keys **4001234500011##");
                app.Do("menu mm_Settings");
                Assert.Contains("Wollen sie die DB " + backup + " zurücksichern ?", app.Do("menu menuKeyRESTORE"));
                // Restore brings back the state at backup time: the later entry is gone and the
                // four cost centres remain.
                Assert.Contains("DB " + backup + " wiederhergestellt.", app.Do("button 1"));
                // SQLite's || joins both counts into one scalar, since Sql returns only one value.
                Assert.Equal("0|4", Phone.Sql("SELECT (SELECT count(*) FROM ErfDetail) || '|' || (SELECT count(*) FROM Kostenstellen)"));
                app.Do("keys **4001234500011##");
                app.Do("menu mm_Settings");
                app.Do("menu menuKeyRESTORE");
                // The file is removed after the dialog opens, so the check happens on confirming,
                // and the database stays as it was.
                File.Delete(backup);
                Assert.Contains("  0: DB nicht gefunden", app.Do("button 1"));
                Assert.Equal("1|4", Phone.Sql("SELECT (SELECT count(*) FROM ErfDetail) || '|' || (SELECT count(*) FROM Kostenstellen)"));
            }
        }

        [Fact]
        public void BackupAndRestoreWithoutDownloadOrBackupSayWhy()
        {
            using (var app = Phone.Start())
            {
                app.Do("menu mm_Settings");
                Assert.Contains("toast: " + Download + ": keine DB vorhanden.", app.Do("menu menuKeyRESTORE"));
                // A non-recursive delete needs the folder to be empty, which holds here because no
                // backup was written.
                Directory.Delete(Download);
                app.Do("menu menuKeyBACKUP");
                Assert.Contains("toast: Fehler: Kein Zugriff auf " + Download, app.Do("button 1"));
            }
        }

        [Fact]
        public void MailToSupportSendsTheDatabaseWithTheMessageAndEndsTheApp()
        {
            using (var app = Phone.Synced())
            {
                app.Do("menu mm_Settings");
                app.Do("menu menuKeyMAIL");
                // The typed message goes into the mail body, along with stored business data and
                // the database attachment.
                app.Do("type prompt Bitte pruefen");
                Assert.Contains("process ended", app.Do("button 1"));
            }
            var mail = NewestMail();
            Assert.Contains("Nachricht:Bitte pruefen", mail);
            Assert.Contains("Adresse0:Hotel Seeblick", mail);
            Assert.Contains("filename=kost.db3", mail);
        }

        [Fact]
        public void ABrokenDatabaseIsMailedAndDeletedAfterItsWarning()
        {
            Phone.Start().Dispose();
            // Dropping a table in the closed database makes the next start report it as damaged.
            Phone.Sql("DROP TABLE Kostenstellen");
            using (var app = Phone.Start(fresh: false))
            {
                Assert.Contains("dialog: Warnung -- Die Datenbank ist fehlerhaft:\nKostenstellen:", app.Screen);
                Assert.Contains("toast: Datenbank wird gesendet.", app.Do("button 1"));
            }
            Assert.False(File.Exists(Phone.Database));
            Assert.Contains("kost.db3", NewestMail());
        }

        [Fact]
        public void TheSettingsScreenStoresTheServiceFieldsAndCloses()
        {
            using (var app = Phone.Start())
            {
                app.Do("start Settings");
                app.Do("type WSURL " + Phone.Url);
                app.Do("type BCURL 4711");
                app.Do("type WSUser kueche");
                app.Do("type WSPass geheim1");
                Assert.Contains("  0: Webservice Einstellungen geändert.", app.Do("tap btnSave"));
                // The user is stored encrypted, equal to the first half of Phone.Login.
                Assert.Equal(Phone.Url + "|4711|" + Phone.Login.Split('|')[0], Setting("WSURL") + "|" + Setting("WSBCode") + "|" + Setting("WSUser"));
            }
            using (var app = Phone.Start(fresh: false))
            {
                Assert.Contains("Angemeldet als kueche", app.Screen);
                app.Do("menu mm_STDAbgleich");
                // The restart proves that the saved fields suffice to sync with code 4711.
                Assert.Contains("Stammdaten aktualisiert (4711)", app.Do("wait"));
            }
        }
    }
}
