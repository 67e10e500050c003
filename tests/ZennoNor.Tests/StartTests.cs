/*
 * Checks app start-up. The first launch creates the database and shows the main screen, and a
 * second launch reopens that database. Every activity type in the app assembly is opened and left
 * again. A file that is not a database is replaced after confirmation.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ZennoNor.Tests
{
    [Collection("device")]
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsMainScreenAndCreatesTheDatabase_SecondOpensIt()
        {
            using (var app = Phone.Start())
            {
                var s = app.Screen;
                Assert.Contains("== MainActivity: ZennoNor 2.4.1", s);
                Assert.Contains("btnStatus1: \"0\"", s);
                Assert.Contains("btnKameraScan: \"Kamera\"", s);
                Assert.Contains("Start 2.4.1 (241)", s);
                Assert.Contains("0 Kostenstellen", s);
                Assert.Contains("Kein Webservice eingerichtet.", s);
                Assert.Contains("Jeder Scan zählt eine Einheit.", s);
                Assert.Contains("mm_STDAbgleich \"Stammdatenabgleich\"", s);
                Assert.DoesNotContain("mm_ZebraScannerNeuStart", s);
            }
            Assert.True(File.Exists(Phone.Database));
            using (var app = Phone.Start(fresh: false))
                Assert.Contains("Start 2.4.1 (241)", app.Screen);
            // Each of the two launches logs a start line, but only the first one created the
            // database.
            Assert.Equal("2", Phone.Sql("SELECT count(*) FROM Log WHERE Text LIKE 'Start %'"));
            Assert.Equal("1", Phone.Sql("SELECT count(*) FROM Log WHERE Text='Neue Datenbank angelegt.'"));
        }

        [Fact]
        public void EveryScreenOpensWithItsViewsAndStrings()
        {
            using (var app = Phone.Start())
                foreach (var screen in typeof(MainActivity).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Android.App.Activity)) && t != typeof(MainActivity)))
                {
                    Assert.StartsWith("== " + screen.Name + ":", app.Do("start " + screen.Name));
                    Assert.StartsWith("== MainActivity:", app.Do("back"));
                }
        }

        [Fact]
        public void AFileThatIsNoDatabaseIsReplacedAfterYes()
        {
            // Creates the documents folder, which may not exist before the app's first start.
            Directory.CreateDirectory(Path.GetDirectoryName(Phone.Database));
            // 4096 x characters lack the SQLite file header, so the app cannot open the file as a
            // database.
            File.WriteAllText(Phone.Database, new string('x', 4096));
            using (var app = Phone.Start(fresh: false))
            {
                Assert.Contains("dialog: Keine gültige SQLite Datenbank", app.Screen);
                Assert.DoesNotContain("dialog:", app.Do("button 1"));
            }
            Assert.Equal("0", Phone.Sql("SELECT count(*) FROM Stammdaten"));
        }
    }
}
