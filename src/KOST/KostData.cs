/*
 * Keeps the app's local SQLite data in one static connection and moves it to and from a web
 * service proxy. Init finds or creates the database file, runs the schema checks in CheckDatabase
 * and loads the settings from the Einstellungen table into public static fields, so it must run
 * after myRes is set and before any other member. Scanned items go into ErfDetail or ErfProd with
 * EId NULL, which marks them as the open list. BucheErfassungen creates an Erf header row, stamps
 * its EId onto those rows and, unless immediate transfer is off, uploads them and sets
 * Uebertragen. Stammdatenabgleich first pushes pending barcodes and untransferred headers, then
 * replaces Kostenstellen, Stammdaten and EkaOB by mark-and-sweep inside transactions. Most members
 * do not throw: they store the error text in sLastError and return an empty string, -1 or a
 * negative code that WSFehlernummer turns into text, while Writelog stores events in Log and
 * forwards them to Meldung.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;
using System.IO;
using System.Net.Mail;

using MailKit.Net.Smtp;
using MimeKit;
using System.Net;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using Xamarin.Essentials;

using AndroidX.Core.Content;
using System.Xml.Serialization;
using MimeKit.Encodings;
using System.Linq;
using System.Text;
using ZennoNor.KostWebService;
using System.Reflection;
using System.Diagnostics;
using System.Security.Cryptography;


namespace ZennoNor.KOST
{
    // Klassenattribute
    static class KostData
    {
        /// <summary>
        /// The signature mirrors the Log columns Art, Text, Id and Text2. Writelog passes each
        /// entry it stores to the handler held in Meldung, and Writelog and KillLog report their
        /// own failures through it with Art "E".
        /// </summary>
        public delegate void MeldungsHandler(string Art, string sMeldung, int Id, string Text2);

        /// <summary>
        /// Full path of the database file. It stays empty until Init combines a folder with
        /// kost.db3, so SetConnection, DeleteDatabase and both mail methods depend on Init having
        /// run first.
        /// </summary>
        private static string sDatabaseName = "";

        /// <summary>
        /// Web service address, company code and login are filled by Init from Einstellungen or by
        /// SetEinstellungMitScan. Every web service call in this class sends sWSBCode, sWSUser and
        /// sWSPasswort. User and password are kept encrypted in Einstellungen and held here in
        /// decrypted form.
        /// </summary>
        public static string     sWSURL = "";
        public static string     sWSBCode = "";
        public static string     sWSUser = "";
        public static string     sWSPasswort = "";
        public static bool        bWSIgnoreCertifikateErrors = false;
        public static string     sHandheldName = "Android";
        /// <summary>
        /// Unlike the other numeric settings, Init assigns this one even when the stored text is
        /// empty. A missing KSTGLNAktion entry therefore resets it to 0 through CI.
        /// </summary>
        public static int         iKstBuchArt = 0;
        /// <summary>
        /// When this is 0, BucheErfassungen stops after saving a new header locally and returns 0.
        /// In that case pending new barcodes are uploaded only when an existing EId is being
        /// resent.
        /// </summary>
        public static int         iSofortUebertragen = 1;
        public static int         iIgnoreCertifikateErrors = 1;
        public static int         iAnzeigeWEB = 1;
        public static int         iAnzeigeLogging = 1;
        public static int         iEingabeNurInEinheit = 0;
        /// <summary>
        /// Read with CK from Eingabegrenzwert and written back with float.ToString, so both
        /// directions use the current culture's number format.
        /// </summary>
        public static float        fGrenzwert = 1000;
        public static int         iAnzeigeEinstellungen = 1;
        public static int        iContinuousScan = 0;
        /// <summary>
        /// Loaded from the WartungKill35 setting or from the ninth character of the flag field in a
        /// configuration scan.
        /// </summary>
        public static int         iWartungKill35 = 0;
        public static int         iChargeSofortUebernehmen = 1;
        private static bool     gbTastaturscanner = true;
        private static bool     bIsMainActiv = false;
        /// <summary>
        /// Init resets this to false and sets it again only when CJN accepts the stored
        /// ScannerAutoIncrement value. A new database stores "1" and a configuration scan stores
        /// "True" or "False", and CJN reads these as true, true and false.
        /// </summary>
        private static bool        gbAutoIncrement = true;
        public static bool        gbIgnoreKeys = false;
        /// <summary>
        /// Shared error channel: most members write an exception text or a resource message here
        /// before returning -1, a negative code, false or an empty string. WSFehlernummer returns
        /// it for codes -996 to -993, so it must be read before the next failing call overwrites
        /// it.
        /// </summary>
        private static string    sLastError = "";
        /// <summary>
        /// Android resources for all user-facing texts. They must be assigned before Init, because
        /// the error paths of SetConnection, CheckDatabase and many other members call GetText on
        /// this field.
        /// </summary>
        public static Android.Content.Res.Resources myRes;
        public static string     gsScancode = "";
        public static int        giBarcodeState = 0;
        public static int        giBarcodeStateMax = 1;
        public static int        giBarcodeEndstate = 0;
        public static int        giBarcodeEndstateMax = 1;
        public static char[]     gcBarcodeChar = new char[2] { '*', '*' };
        public static char[]     gcBarcodeEndChar = new char[2] { '#', '#' };
        public static string       documentsfolder = "";
        /// <summary>
        /// BucheErfassung sets this for as long as its background transfer runs; it can be read
        /// through UebertragungLaeuftGerade.
        /// </summary>
        private static bool     gbUebertragungLaeuftGerade = false;
        
        public static KostData.MeldungsHandler Meldung { get; set; }
        /// <summary>
        /// SetConnection sets this when it had to create the file because none existed; no member
        /// of this class resets it.
        /// </summary>
        private static bool bCreateNewDatabase = false;

        public static bool Tastaturscanner
        {
            get { return gbTastaturscanner;  }
            set { gbTastaturscanner = value; }
        }

        public static bool IsMainActiv
        {
            get { return bIsMainActiv; }
            set { bIsMainActiv = value; }
        }

        public static bool AutoIncrement
        {
            get { return gbAutoIncrement; }
            set { gbAutoIncrement = value; }
        }

        public static string Lasterror
        {
            get { return sLastError; }
            set { sLastError = value; }
        }

        public static bool UebertragungLaeuftGerade
        {
            get { return gbUebertragungLaeuftGerade; }
            set { gbUebertragungLaeuftGerade = value; }
        }

        /// <summary>
        /// One connection is shared by every member. SetConnection replaces it and sets it to null
        /// on failure, which DatabaseOpen and the explicit null checks treat as having no database.
        /// Inserts that read last_insert_rowid afterwards, and the bulk sync transactions, lock on
        /// this object.
        /// </summary>
        public static SqliteConnection sql_con;
        /// <summary>
        /// Because this is ThreadStatic, each thread gets its own slot, so a background transfer
        /// does not share it with the UI thread. Every method that uses it first assigns a fresh
        /// command, so no value carries over between calls.
        /// </summary>
        [ThreadStatic] static SqliteCommand sc1;

        public static bool CreateNewDatabase
        {
            get { return bCreateNewDatabase; }
            set { bCreateNewDatabase =value; }
        }

       
        /// <summary>
        /// True only for a non-null connection in the Open state; closed, broken or
        /// still-connecting connections count as not open.
        /// </summary>
        public static bool DatabaseOpen
        {
            get
            {
                if (sql_con == null)
                    return false;
                if (sql_con.State == System.Data.ConnectionState.Open)
                    return true;
                return false;
            }
        }


        /// <summary>
        /// Counts master rows that are not marked deleted. 0 means no open database, and -1 means a
        /// query error with the text in sLastError. Rows whose Deleted is NULL are not counted,
        /// because NULL&lt;&gt;1 is not true in SQL; every insert in this class writes Deleted=0.
        /// </summary>
        public static int AnzahlBarcodes
        {
            get
            {
                if (!DatabaseOpen)
                    return 0;
                try
                {
                    SqliteCommand command = new SqliteCommand(sql_con);
                    command.CommandText = "SELECT count(SId) FROM Stammdaten WHERE deleted<>1";
                    return Convert.ToInt32(command.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    sLastError = ex.Message;
                    return -1;
                }
            }
        }

        /// <summary>
        /// Same contract as AnzahlBarcodes: 0 when there is no database, and -1 with sLastError on
        /// failure.
        /// </summary>
        public static int AnzahlKostenstellen
        {
            get
            {
                if (!DatabaseOpen)
                    return 0;
                try
                {
                    SqliteCommand command = new SqliteCommand(sql_con);
                    command.CommandText = "SELECT count(KId) FROM Kostenstellen WHERE deleted<>1";
                    return Convert.ToInt32(command.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    sLastError = ex.Message;
                    return -1;
                }
            }
        }

        /// <summary>
        /// KId 0 is answered without touching the database. For an unknown KId, ExecuteScalar
        /// returns null and Convert.ToString turns that into an empty string, the same result as a
        /// closed database or an error.
        /// </summary>
        public static string KostenstellenCode(long KId)
        {
            if (KId == 0)
                return "HAUPTLAGER";
            if (!DatabaseOpen)
                return "";
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT KSCode FROM Kostenstellen WHERE KId=" + KId.ToString();
                return Convert.ToString(command.ExecuteScalar());
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return "";
            }

        }

        /// <summary>
        /// An empty code and a code with no matching row both give an empty string.
        /// </summary>
        public static string KostenstellenName(string kscode)
        {
            if (kscode == "")
                return "";
            if (!DatabaseOpen)
                return "";
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT Bezeichnung FROM Kostenstellen WHERE KSCode=@KSCode";
                command.Parameters.AddWithValue("@KSCode", kscode);
                return Convert.ToString(command.ExecuteScalar());
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return "";
            }

        }

        /// <summary>
        /// Joins the header row EId to Kostenstellen through KSCode (any EinsZwei other than 2) or
        /// through KSCode2 (EinsZwei 2). The column name is written into the SQL text because a
        /// parameter cannot stand for a column, while EId stays a parameter.
        /// </summary>
        public static string KostenstellenName(long EId, long EinsZwei = 1)
        {
            if (EId == 0)
                return "";
            if (!DatabaseOpen)
                return "";
            try
            {
                string sid = "Erf.KSCode";          // Standard ist die Erste KST
                if (EinsZwei == 2)
                    sid = "Erf.KSCode2";             // von der Erfassung muss der zweite KST über gelesen werden

                sid = "SELECT Bezeichnung FROM Kostenstellen INNER JOIN Erf ON " + sid + "=Kostenstellen.KSCode WHERE Erf.EId=@EId";
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = sid;
                command.Parameters.AddWithValue("@EId",EId);
                return Convert.ToString(command.ExecuteScalar());
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return "";
            }
        }


        // liefert eine Beschreibung der Erfassung als Text
        public static string ErfInfo(long EId)
        {
            // Builds a multi-line description of one header. It starts with a heading chosen by
            // the Art code (an unknown code gets the ueberschNeu text), followed by Bemerkung and
            // the first cost centre name. For SLWB the second cost centre follows, then the
            // creation date and, once the header is transferred, the transfer time.
            if (EId == 0)
                return "";
            if (!DatabaseOpen)
                return "";
            try
            {
                // Order matters because the reader is read by index: 1 Bemerkung, 2 Art, 4
                // AngelegtAm, 5 Uebertragen, 6 UebertragenAm, and 8 and 9 the two cost centre
                // names. The LEFT JOINs give NULL names, read as empty, when a code has no
                // matching cost centre.
                string myselect = "SELECT [EId], [Bemerkung], [Art], [NamePPC], Erf.[AngelegtAm], [Uebertragen], ["
                            + "UebertragenAm], [Status], K1.Bezeichnung as K1Name, K2.Bezeichnung as K2Name"
                            + " FROM [Erf] LEFT JOIN Kostenstellen AS K1 ON K1.KSCode=Erf.KSCode LEFT JOIN Kostenstellen as K2 ON K2.KSCode=Erf.KSCode2 "
                            + " WHERE EId=@EId";
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = myselect;
                command.Parameters.AddWithValue("@EId", EId);
                string erg = "";
                SqliteDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    string sArt = reader.GetString(2);
                    switch (sArt)
                    {
                        case "INV":
                            erg = GetUIString(Resource.String.ueberschInventur);
                            break;
                        case "BST":
                            erg = GetUIString(Resource.String.ueberschBest);
                            break;
                        case "SLWB":
                            erg = GetUIString(Resource.String.ueberschSLWB);
                            break;
                        case "WEG":
                            erg = GetUIString(Resource.String.ueberschWEG);
                            break;
                        case "PFL":
                            erg = GetUIString(Resource.String.ueberschPflWEG);
                            break;
                        case "PERS":
                            erg = GetUIString(Resource.String.ueberschPers);
                            break;
                        default:
                            erg = GetUIString(Resource.String.ueberschNeu);
                            break;
                    }
                    erg = erg + " " + reader.GetString(1);
                    erg = erg + "\r\nfür " + GetDRString(reader, 8);
                    if (reader.GetString(2) == "SLWB")
                        erg = erg + "\r\nvon " + GetDRString(reader, 9);
                    // Keeps only the text before the first space, which drops the time part of a
                    // stored date-time. If there is no space, or the space is at position 0, the
                    // whole string is used.
                    string datum = reader.GetString(4);
                    int pos = datum.IndexOf(" ");
                    if (pos > 0)
                        datum = datum.Substring(0, pos);
                    erg = erg + "\r\n" + GetUIString(Resource.String.Datum) + " " + datum;
                    if (GetDRInt(reader, 5) != 0)
                    {
                        // The transfer time is cut at the first dot, which removes fractional
                        // seconds when the stored text has them.
                        datum = reader.GetString(6);
                        pos = datum.IndexOf(".");
                        if (pos > 0)
                            datum = datum.Substring(0, pos);
                        erg = erg + "\r\n" + GetUIString(Resource.String.uebertragAm) + " " + datum;
                    }
                }
                reader.Close();
                return erg;
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return "";
            }

        }

        /// <summary>
        /// Same contract as the other counters: 0 when there is no database, -1 with sLastError on
        /// failure.
        /// </summary>
        public static int AnzahlEkaOB
        {
            get
            {
                if (!DatabaseOpen)
                    return 0;
                try
                {
                    SqliteCommand command = new SqliteCommand(sql_con);
                    command.CommandText = "SELECT count(EkaId) FROM EkaOB WHERE deleted<>1";
                    return Convert.ToInt32(command.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    sLastError = ex.Message;
                    return -1;
                }
            }
        }

        /// <summary>
        /// A header counts as not transferred when Uebertragen is NULL or any value other than 1,
        /// the same filter NichtUebertrageneErf uses.
        /// </summary>
        public static int AnzahlNichtUebertrageneErf()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT count(EId) FROM Erf WHERE (Uebertragen IS NULL) OR (Uebertragen<>1)";
                return Convert.ToInt32(command.ExecuteScalar());
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }


        /// <summary>
        /// Detail rows with EId NULL form the open list, not yet attached to any Erf header; this
        /// counts them. A result of 0 can also mean there is no database, and -1 means an error.
        /// </summary>
        public static int AnzahlErfassteAE()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT count(EDId) FROM ErfDetail WHERE EId IS NULL";
                int anz = Convert.ToInt32(command.ExecuteScalar());

                return anz;
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Limits the open-list count to rows whose Art is 'P'.
        /// </summary>
        public static int AnzahlErfassteAEProd()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT count(EDId) FROM ErfDetail WHERE (Art='P') AND (EId IS NULL)";
                int anz = Convert.ToInt32(command.ExecuteScalar());
                
                return anz;
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }


        /// <summary>
        /// Counts open-list rows where either quantity is below zero. A NULL quantity matches
        /// neither comparison, and NeueEingabe stores zero quantities as NULL.
        /// </summary>
        public static int AnzahlNegativErfassterWerte()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT count(EDId) FROM ErfDetail WHERE ((MEKEH<0) or (MREZEH<0)) AND (EId IS NULL)";
                int anz = Convert.ToInt32(command.ExecuteScalar());
                return anz;
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }



        /// <summary>
        /// Counts ErfProd rows not yet attached to a header. BucheErfassungen attaches this open
        /// list to headers of Art 4 (PFL).
        /// </summary>
        public static int AnzahlErfassteWEC()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT count(EPId) FROM ErfProd WHERE EId IS NULL";
                int anz = Convert.ToInt32(command.ExecuteScalar());
                return anz;
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }


        /// <summary>
        /// Discards the open ErfProd list and blanks the AktuellePFL setting. A closed database
        /// does nothing, and an error only sets sLastError.
        /// </summary>
        public static void ErfassteWECleeren()
        {
            if (!DatabaseOpen)
                return;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "DELETE FROM ErfProd WHERE EId IS NULL";
                // ExecuteScalar still runs the DELETE. A DELETE returns no row, so the converted
                // value is 0.
                int anz = Convert.ToInt32(command.ExecuteScalar());

                SetEinstellung("AktuellePFL", "");
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
            }
        }


        /// <summary>
        /// Parses a pipe-separated scan into one ErfProd row with EId NULL and returns its new
        /// EPId. 0 means no database; -1 means fewer than two fields or a database error. A null
        /// argument throws at Split, before the try.
        /// </summary>
        public static int WECErfassen(string WECBarcode)
        {
            if (!DatabaseOpen)
                return 0;
            string[] arr = WECBarcode.Split('|');
            if (arr.Length < 2)
                return -1;
            // Field 1 is cut to two characters and field 2 goes through CI. So "WEG|12" gives Art
            // "WE" and Id 12 and takes the WE branch below, while a non-numeric second field gives
            // Id 0.
            string sArt = CS(arr[0], 2);
            int Id = CI(arr[1]);
            string WEGDatum = "";
            string IDCode = "";
            string Bezeichnung = "";
            string Lieferant = "";
            // For Art "WE", fields 3 to 6 are date, code, description and supplier; any other Art
            // uses only field 3, as the description. Missing fields stay empty, and each field
            // kept is cut to 255 characters.
            if (sArt == "WE")
            {
                if (arr.Length > 2)
                    WEGDatum = CS(arr[2], 255);

                if (arr.Length > 3)
                    IDCode = CS(arr[3], 255);

                if (arr.Length > 4)
                    Bezeichnung = CS(arr[4], 255);

                if (arr.Length > 5)
                    Lieferant = CS(arr[5], 255);
            }
            else
            {
                if (arr.Length > 2)
                    Bezeichnung = CS(arr[2], 255);
            }
            try
            {
                object ret;
                // The insert and the last_insert_rowid query run under the connection lock, so no
                // other locked insert on the shared connection can change the last row id between
                // them.
                lock (sql_con)
                {
                    SqliteCommand command = new SqliteCommand(sql_con);
                    command.CommandText = "INSERT INTO ErfProd (Art, Id, WEGDatum, IDCode, Bezeichnung, Lieferant, Barcode, AngelegtAm) " +
                        "VALUES(@Art, @Id, @WEGDatum, @IDCode, @Bezeichnung, @Lieferant,  @Barcode, @AngelegtAm)";
                    command.Parameters.AddWithValue("@Art", sArt);
                    command.Parameters.AddWithValue("@Id", Id);
                    command.Parameters.AddWithValue("@WEGDatum", WEGDatum);
                    command.Parameters.AddWithValue("@IDCode", IDCode);
                    command.Parameters.AddWithValue("@Bezeichnung", Bezeichnung);
                    command.Parameters.AddWithValue("@Lieferant", Lieferant);
                    // The whole scan text is stored unchanged in Barcode, next to the parsed
                    // parts. BucheErfassungen later sends this column as the Barcode of the
                    // position.
                    command.Parameters.AddWithValue("@Barcode", WECBarcode);
                    command.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
                    command.ExecuteNonQuery();
                    command.CommandText = "select last_insert_rowid()";
                    ret = command.ExecuteScalar();
                }
                return (Convert.ToInt32(ret));
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Counts EkaOB rows that got a barcode on this device through NeuerBarcode and have not
        /// been uploaded yet. The Barcode&lt;&gt;'' test also excludes NULL barcodes, and
        /// BucheNeueBarcodes uses the same filter to size its array.
        /// </summary>
        public static int AnzahlNeueBarcodes()
        {
            if (!DatabaseOpen)
                return 0;
            try
            {
                SqliteCommand command = new SqliteCommand(sql_con);
                command.CommandText = "SELECT Count(EkaId) as Anz FROM EkaOB WHERE (Barcode<>'') AND (Uebertragen IS NULL)";
                int k = Convert.ToInt32(command.ExecuteScalar());
                return (k);
            }
            catch (Exception ex)
            {
                sLastError = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Returns the untransferred headers keyed by EId, with the Art column (column 1, not
        /// Bemerkung) as the value. A closed database yields an empty dictionary; there is no try
        /// block, so query errors reach the caller.
        /// </summary>
        public static Dictionary<int, string> NichtUebertrageneErf()
        {
            Dictionary<int, string> NichtUebertragen = new Dictionary<int, string>();
            NichtUebertragen.Clear();
            if (!DatabaseOpen)
                return NichtUebertragen;

            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT EId, Art, Bemerkung FROM Erf WHERE (Uebertragen IS NULL) OR (Uebertragen<>1)";
            SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                NichtUebertragen.Add(GetDRInt(reader, 0), GetDRString(reader, 1));
            }
            reader.Close();
            return (NichtUebertragen);
        }

        public static string DatabaseName
        {
            get { return sDatabaseName; }
        }

        /// <summary>
        /// Opens the database and loads the settings. The mail methods call it again to reopen the
        /// file after closing it. It returns Ok or the SQLite error code, and on failure the code's
        /// name is also put into sLastError.
        /// </summary>
        public static SQLiteErrorCode Init()
        {
            clsCryptAE crypt = new clsCryptAE("CRYPT_KEY_PLACEHOLDER");
            string sDatabasedir = "";
            sDatabasedir = FileSystem.AppDataDirectory;
            // Only the external storage root is searched: the app data directory assigned on the
            // line before is overwritten here. If kost.db3 is missing there, the personal
            // documents folder is used, and SetConnection creates the file there when it does not
            // exist.
            sDatabasedir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            documentsfolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string sName = "kost.db3";
            sDatabaseName = Path.Combine(sDatabasedir, sName);
            if (!File.Exists(sDatabaseName))
                sDatabaseName = Path.Combine(documentsfolder, sName);
            // Passing false keeps an existing file. A missing file makes SetConnection build the
            // base schema and set CreateNewDatabase.
            SQLiteErrorCode ret = SetConnection(false);
            if (ret == SQLiteErrorCode.Ok)
            {
                // Schema upgrade problems are only logged, and the settings are still loaded
                // afterwards.
                if (CheckDatabase() != 0)
                    Writelog("Checkdatabase:" + sLastError, "L");
                string s = "";
                // Each setting below replaces its field's default only when the stored text is not
                // empty, so a fresh database keeps the defaults declared above. CI and CK give 0
                // for text that does not parse.
                s = GetEinstellung("WSURL");
                if (s != "")
                    sWSURL = s;
                s = GetEinstellung("WSBCode");
                if (s != "")
                    sWSBCode = s;
                s = GetEinstellung("WSUser");
                // The user name and password are stored encrypted in Einstellungen and are
                // decrypted into the static fields here.
                if (s != "")
                    sWSUser = crypt.DecryptData(s);
                s = GetEinstellung("WSPass");
                if (s != "")
                    sWSPasswort = crypt.DecryptData(s);
                s = GetEinstellung("HandheldName");
                if (s != "")
                    sHandheldName = s;
                s = GetEinstellung("KSTGLNAktion");
                iKstBuchArt = CI(s);
                s = GetEinstellung("SofortUebertragen");
                if (s != "")
                    iSofortUebertragen = CI(s);
                s = GetEinstellung("IgnoreCertifikateErrors");
                if (s != "")
                    iIgnoreCertifikateErrors = CI(s);
                s = GetEinstellung("AnzeigeWEB");
                if (s != "")
                    iAnzeigeWEB = CI(s);
                s = GetEinstellung("AnzeigeLogging");
                if (s != "")
                    iAnzeigeLogging = CI(s);
                s = GetEinstellung("EingabeNurInEinheit");
                if (s != "")
                    iEingabeNurInEinheit = CI(s);
                s = GetEinstellung("Eingabegrenzwert");
                if (s != "")
                    fGrenzwert = CK(s);
                s = GetEinstellung("ContinuousScan");
                if (s != "")
                    iContinuousScan = CI(s);
                s = GetEinstellung("WartungKill35");
                if (s != "")
                    iWartungKill35 = CI(s);
                // globale Variable
                gbAutoIncrement = false;
                // CJN counts "1", "true" and any other text that is not empty, "false" or "0" as
                // on.
                s = GetEinstellung("ScannerAutoIncrement");
                if (CJN(s))
                    gbAutoIncrement = true;


                s = GetEinstellung("AnzeigeEinstellungen");
                if (s != "")
                    iAnzeigeEinstellungen = CI(s);

                return SQLiteErrorCode.Ok;
            }
            sLastError = ret.ToString();
            return ret;
        }
        /// <summary>
        /// Tests for a column by searching the table's CREATE statement in sqlite_master with LIKE
        /// '%Column%'. It returns 1 when that text appears anywhere in the statement and 0
        /// otherwise, so a name that is part of a longer column name also matches. -1 signals a
        /// missing or closed connection, or an error.
        /// </summary>
        public static int CheckColumn(string Table, string Column)
        {
            // sstep records the last step reached and is put in front of the error text, for
            // example "§2. : message", so the log shows where the failure happened.
            string sstep = "§1.";
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoDatabase);
                return -1;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.IoConnectionNotOpen);
                return -1;
            }

            try
            {
                sstep = "§2.";
                sc1 =
                    new SqliteCommand(sql_con);
                sc1.CommandText = "select count(*) from sqlite_master " +
             "where type = 'table' and tbl_name = @Table " +
             "and sql like @Column";
                sc1.Parameters.AddWithValue("@Table", Table);
                sc1.Parameters.AddWithValue("@Column", "%" + Column + "%");
                int k = Convert.ToInt32(sc1.ExecuteScalar());

                return k;  // 1x wenn Spalte existiert, 0x wenn sie nicht exisitiert
            }
            catch (Exception e)
            {
                sLastError = sstep + " : " + e.Message;
                return -1;
            }

        }
        /// <summary>
        /// Brings an existing database up to the current schema and can run repeatedly without
        /// changing anything further. The indexes and ErfProd use IF NOT EXISTS, and KSCode2 is
        /// added only when CheckColumn reports 0. SetConnection creates neither ErfProd nor
        /// KSCode2, so a new database relies on this running inside Init. Returns 0, or -1 with the
        /// step in sLastError.
        /// </summary>
        public static int CheckDatabase()
        {
            string sstep = "§1.";
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoDatabase);
                return -1;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.IoConnectionNotOpen);
                return -1;
            }
            try
            {
                sstep = "§2.";
                sc1 = new SqliteCommand(sql_con);
                // Indexes on the lookup columns used by KostenstellenName, GetBarcode(string) and
                // the sync's EkaOB lookup by Code.
                sc1.CommandText = "CREATE INDEX IF NOT EXISTS KstIndex ON Kostenstellen(KSCode ASC);";
                sc1.ExecuteNonQuery();
                sstep = "§3.";
                sc1 = new SqliteCommand(sql_con);
                sc1.CommandText = "CREATE INDEX IF NOT EXISTS StdIndex ON Stammdaten(Barcode ASC);";
                sc1.ExecuteNonQuery();
                sstep = "§4.";
                sc1 = new SqliteCommand(sql_con);
                sc1.CommandText = "CREATE INDEX IF NOT EXISTS EOBIndex ON EkaOB(Code ASC);";
                sc1.ExecuteNonQuery();
                sstep = "§5.";
                sc1 = new SqliteCommand(sql_con);
                sc1.CommandText = "create table IF NOT EXISTS ErfProd "
                    + "(EPId INTEGER PRIMARY KEY AUTOINCREMENT, EId INTEGER, "
                    + " Art varchar(5), Id INTEGER, WEGDatum varchar(255), "
                    + "IDCode varchar(255), Bezeichnung varchar(255), Lieferant varchar(255), "
                    + "Barcode text, "
                    + "AngelegtAm text)";
                sc1.ExecuteNonQuery();


                if (CheckColumn("Erf", "KSCode2") == 0)
                {
                    sstep = "§6.";
                    sc1 = new SqliteCommand(sql_con);
                    sc1.CommandText = "ALTER TABLE Erf ADD COLUMN KSCode2 varchar(255);";
                    sc1.ExecuteNonQuery();
                }
                return 0;
            }
            catch (Exception e)
            {
                sLastError = sstep + " : " + e.Message;
                return -1;
            }

        }



        /// <summary>
        /// Opens sql_con on sDatabaseName. bNew true deletes any existing file first; bNew false
        /// with no file switches to the create path and sets bCreateNewDatabase. The create path
        /// builds the base tables and sets ScannerAutoIncrement to "1". An SqliteException returns
        /// its own code with sql_con null; other exceptions return Error with a message in
        /// sLastError.
        /// </summary>
        public static SQLiteErrorCode SetConnection(bool bNew)
        {
            string sFN = "False";
            if (bNew)
            {
                sFN = "True";
                if (File.Exists(sDatabaseName))
                {
                    File.Delete(sDatabaseName);
                }
            }
            else
            {
                if (!File.Exists(sDatabaseName))
                {      // datenbank muss neu angelegt werden
                    bNew = true;
                    sFN = "True";
                    bCreateNewDatabase = true;
                }
            }
            try
            {
                // The New flag in the connection string follows the create decision made above.
                sql_con = new SqliteConnection("Data Source=" + sDatabaseName + ";Version=3;New=" + sFN + ";Compress=True;");
                sql_con.Open();
                sc1 = new SqliteCommand(sql_con);
                if (bNew)
                {
                    // This base schema has no ErfProd table and no Erf.KSCode2 column;
                    // CheckDatabase adds both afterwards.
                    string statement =
                        "create table Stammdaten " + "(SId INTEGER PRIMARY KEY , Barcode varchar(255), "
                        + "EKA varchar(255), ALTBEZ varchar(255), EKEH varchar(255), Gruppe int, "
                        + "ECNr int, Rank int , PaNr int, "
                        + "AngelegtAm text, BearbeitetAm text, Deleted int)";

                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement = "create table Kostenstellen "
                        + "(KId INTEGER PRIMARY KEY, KSCode varchar(255), "
                        + "Bezeichnung varchar(255), "
                        + "AngelegtAm text, BearbeitetAm text, Deleted int)";
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement =
                        "create table Erf " + "(EId INTEGER PRIMARY KEY AUTOINCREMENT, Bemerkung varchar(255), "
                        + "Art varchar(10), KSCode varchar(255), NamePPC varchar(255), AngelegtAm text, "
                        + "Uebertragen int, UebertragenAm text, Status varchar(255))";
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement = "create table ErfDetail "
                        + "(EDId INTEGER PRIMARY KEY AUTOINCREMENT, EId INTEGER, "
                        + " Art varchar(1), SId INTEGER, "
                        + "EkaId INTEGER, "
                        + "MEKEH float, "
                        + "MREZEH float, "
                        + "AngelegtAm text)";                         
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement = "create table EkaOB "
                        + "(EkaId INTEGER PRIMARY KEY AUTOINCREMENT, EkaNr INTEGER, ECNr INTEGER, Code varchar(50),  "
                        + "Bezeichnung varchar(255), altBez varchar(255), WGName varchar(50), "
                        + "EKEH varchar(50), RMenge float, REZEH varchar(50), SId INTEGER, Barcode varchar(255), Datum text, Uebertragen int, UebertragenAm text, "
                        + " Deleted int)";
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement = "create table Einstellungen "
                        + "(Id INTEGER PRIMARY KEY AUTOINCREMENT, Name varchar(255), "
                        + "Wert varchar(255), "
                        + "Wert2 varchar(255), "
                        + "AngelegtAm text, BearbeitetAm text)";
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    statement = "create table Log "
                        + "(LId INTEGER PRIMARY KEY AUTOINCREMENT, Art varchar(1), Text varchar(255), "
                        + " Id INTEGER, "
                        + " Text2 varchar(255), "
                        + "AngelegtAm text)";
                    sc1.CommandText = statement;
                    sc1.ExecuteNonQuery();
                    // Standardwerte
                    SetEinstellung("ScannerAutoIncrement", "1");
                }
            }
            catch (SqliteException exc)
            {
                // Setting the connection to null makes DatabaseOpen false and makes the null
                // checks elsewhere return early. sLastError is not set here; Init fills it with
                // the name of the code.
                sql_con = null;
                return exc.ErrorCode;
            }
            catch (Exception e)
            {
                sLastError = myRes.GetText(Resource.String.SetconnectionExceptioncantopenDBF) + e.Data.ToString() + " : " + e.Message;
                sql_con = null;
                return SQLiteErrorCode.Error;
            }
            return SQLiteErrorCode.Ok;
        }

        /// <summary>
        /// Removes the current database file. When that file lives in the documents folder, it also
        /// removes any kost.db3 in the external storage root, which Init would otherwise find
        /// first. Every exception is swallowed, and the open connection is left as it is.
        /// </summary>
        public static void DeleteDatabase()
        {
            try
            {

                if (File.Exists(sDatabaseName))
                    File.Delete(sDatabaseName);
                if (sDatabaseName.Contains(documentsfolder))
                {
                    string dbpath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "kost.db3");
                    if (File.Exists(dbpath))
                        File.Delete(dbpath);
                }
            }
            catch { }

        }


        /// <summary>
        /// Mails the database file together with settings and device details, using
        /// System.Net.Mail. The connection is closed first so the file can be attached, and Init
        /// reopens it afterwards. Writelog comes after Init because it needs a connection. A send
        /// failure becomes an "E" log entry instead of an exception.
        /// </summary>
        public static void MailDatabase(string AdditionalText)

        {
            if (File.Exists(sDatabaseName))
            {

                string Database = "\nZennoNor Name: " + GetEinstellung("HandheldName");
                // Adresse0, Adresse1, Adresse2, Adresse3, UserKostenstellen, PWaktPer
                Database += "\nAdresse0:" + GetEinstellung("Adresse0");
                Database += "\nAdresse1:" + GetEinstellung("Adresse1");
                Database += "\nAdresse2:" + GetEinstellung("Adresse2");
                Database += "\nAdresse3:" + GetEinstellung("Adresse3");
                Database += "\nUserKostenstellen:" + GetEinstellung("UserKostenstellen");
                Database += "\nStart der aktuellen Periode:" + GetEinstellung("PWaktPer");
                Database += "\nZennoNor Webservice URL: " + GetEinstellung("WSURL");
                Database += "\nZennoNor Webservice Betriebscode: " + GetEinstellung("WSBCode");
                Database += "\nZennoNor Webservice User: " + sWSUser;
                Database += "\n";
                // After this, DatabaseOpen is false until Init runs again, so no database access
                // may happen between this point and Init.
                sql_con.Close();
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient("smtp.easyname.com", 587);
                client.EnableSsl = true;
                client.Credentials = new NetworkCredential("SMTP_USER_PLACEHOLDER", "SMTP_PASSWORD_PLACEHOLDER");

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress("app@vendor.example");
                mail.Body = myRes.GetText(Resource.String.MailDatabasebodyangehaengtedieDatenbank);
                mail.To.Add("support@vendor.example");
                Attachment att = new Attachment(sDatabaseName);
                mail.Attachments.Add(att);
                string Handydaten = "\nManufacturer: " + Android.OS.Build.Manufacturer;
                Handydaten += "\nModel: " + Android.OS.Build.Model;
                Handydaten += "\nSerial: " + Android.OS.Build.Serial;
                Handydaten += "\nVERSION.Release: " + Android.OS.Build.VERSION.Release;
                Handydaten += "\nApp Version Assembly: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                Handydaten += "\nApp Version strings.xml: " + GetUIString(Resource.String.Program_Production_Version);
                mail.Body = Database + Handydaten + "\n" + AdditionalText;
                string bodytext = myRes.GetText(Resource.String.DatabaseExpedited);
                string typeOfMessage = "L";
                string text2 = sDatabaseName;
                try
                {
                    client.Send(mail);
                }
                catch (Exception ex)
                {
                    bodytext = myRes.GetText(Resource.String.NoDatabaseExpedited);
                    typeOfMessage = "E";
                    text2 = ex.Message;
                }
                // Disposing the message also disposes its attachment, which holds the database
                // file, before Init reopens that file.
                mail.Dispose();
                client.Dispose();
                Init();       // DB wird geschlossen und wieder geöffnet
                Writelog(bodytext, typeOfMessage, 0, text2);
            }
            else
                Writelog(myRes.GetText(Resource.String.NoDatabaseFile) + sDatabaseName + myRes.GetText(Resource.String.notfound), "L", 0, sDatabaseName);
        }

        /// <summary>
        /// Sends the same report as MailDatabase, using MailKit and MimeKit. The message is
        /// multipart/mixed: a plain text part plus the file as a Base64 attachment, sent over SMTP
        /// with STARTTLS and a login. A failing Close is noted in the body instead of stopping the
        /// method.
        /// </summary>
        public static void MailDatabaseMailKit(string AdditionalText)

        {
            if (File.Exists(sDatabaseName))
            {

                string Database = "\nZennoNor Name: " + GetEinstellung("HandheldName");
                // Adresse0, Adresse1, Adresse2, Adresse3, UserKostenstellen, PWaktPer
                Database += "\nAdresse0:" + GetEinstellung("Adresse0");
                Database += "\nAdresse1:" + GetEinstellung("Adresse1");
                Database += "\nAdresse2:" + GetEinstellung("Adresse2");
                Database += "\nAdresse3:" + GetEinstellung("Adresse3");
                Database += "\nUserKostenstellen:" + GetEinstellung("UserKostenstellen");
                Database += "\nStart der aktuellen Periode:" + GetEinstellung("PWaktPer");
                Database += "\nZennoNor Webservice URL: " + GetEinstellung("WSURL");
                Database += "\nZennoNor Webservice Betriebscode: " + GetEinstellung("WSBCode");
                Database += "\nZennoNor Webservice User: " + sWSUser;
                Database += "\nDB-File: " + sDatabaseName;
                Database += "\n";
                try
                {
                    sql_con.Close();
                }
                catch (Exception ex)
                {
                    Database += "\nFehler beim Schliessen der DB : " + ex.Message;
                    Database += "\n";
                }

                string Handydaten = "\nManufacturer: " + Android.OS.Build.Manufacturer;
                Handydaten += "\nModel: " + Android.OS.Build.Model;
                Handydaten += "\nSerial: " + Android.OS.Build.Serial;
                Handydaten += "\nVERSION.Release: " + Android.OS.Build.VERSION.Release;
                Handydaten += "\nApp Version Assembly: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                Handydaten += "\nApp Version strings.xml: " + GetUIString(Resource.String.Program_Production_Version);
                MimeMessage message = new MimeMessage();
                message.From.Add(new MailboxAddress("ZennoNor", "app@vendor.example"));
                message.To.Add(new MailboxAddress("SQLite", "support@vendor.example"));

                var body = new TextPart("plain")
                {
                    Text = Database + Handydaten + "\n" + AdditionalText
                };


                // The attachment reads the file through a stream opened here. The File.Exists
                // check at the top of the method covers the file having to exist.
                var attachment = new MimePart("file", "db3")
                {
                    Content = new MimeContent(File.OpenRead(sDatabaseName), ContentEncoding.Default),
                    ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                    ContentTransferEncoding = ContentEncoding.Base64,
                    FileName = Path.GetFileName(sDatabaseName)
                };
                var multipart = new Multipart("mixed");
                multipart.Add(body);
                multipart.Add(attachment);
                message.Body = multipart;
                string bodytext = myRes.GetText(Resource.String.DatabaseExpedited);
                string typeOfMessage = "L";
                string text2 = sDatabaseName;



                using (var client = new MailKit.Net.Smtp.SmtpClient())
                {
                    try
                    {
                        // Connect, authenticate, send and disconnect share one try, so a failure
                        // at any of them is logged as not sent. The using block disposes the
                        // client either way.
                        client.Connect("smtp.easyname.com", 587, SecureSocketOptions.StartTls);
                        // Note: only needed if the SMTP server requires authentication
                        client.Authenticate("SMTP_USER_PLACEHOLDER", "SMTP_PASSWORD_PLACEHOLDER");
                        client.Send(message);
                        // Passing true sends a QUIT to end the session before the client is
                        // disposed.
                        client.Disconnect(true);
                    }
                    catch (Exception ex)
                    {
                        bodytext = myRes.GetText(Resource.String.NoDatabaseExpedited);
                        typeOfMessage = "E";
                        text2 = ex.Message;
                    }
                }
                // The message is disposed before Init reopens the database it attached.
                message.Dispose();
                Init();       // DB wird geschlossen und wieder geöffnet
                Writelog(bodytext, typeOfMessage, 0, text2);
            }
            else
                Writelog(myRes.GetText(Resource.String.NoDatabaseFile) + sDatabaseName + myRes.GetText(Resource.String.notfound), "L", 0, sDatabaseName);
        }



        /// <summary>
        /// Sets Status to 'alt' on transferred headers whose UebertragenAm date is more than 35
        /// days before today, as SQLite's 'now' gives it (UTC). Returns the number of rows changed;
        /// nothing is deleted. Returns -1 with sLastError when there is no connection or the update
        /// fails.
        /// </summary>
        public static int DatabaseWartung()
        {
            string sstep = "§1.";
            int anz = 0;
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoDatabase);
                return -1;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.IoConnectionNotOpen);
                return -1;
            }

            try
            {
                sstep = "§2.";
                sc1 = new SqliteCommand(sql_con);
                sc1.CommandText = "UPDATE [Erf] Set Status = 'alt' WHERE(Uebertragen = 1) and(Date(UebertragenAm) < Date('now', '-35 day'))";
                anz = sc1.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                sLastError = sstep + " : " + e.Message;
                return -1;
            }
            return anz;  // Anzahl der betroffenen Datensätze
        }


        /// <summary>
        /// Writes one named setting: it looks up the Id by Name, then either updates Wert and
        /// BearbeitetAm or inserts a new row. It returns silently when no database is open, and
        /// query errors are not caught. When several rows share a Name, only the first one read is
        /// updated; Wert2 is never written.
        /// </summary>
        public static void SetEinstellung(string Name, string Wert)
        {
            if (sql_con == null)
                return;
            if (sql_con.State != ConnectionState.Open)
                return;
            sc1 = new SqliteCommand(sql_con);
            sc1.CommandText = "SELECT Id FROM Einstellungen WHERE Name=@Name";
            sc1.Parameters.AddWithValue("@Name", Name);
            SqliteDataReader reader = sc1.ExecuteReader();
            int iId = 0;
            if (reader.Read())
            {
                iId = reader.GetInt32(0);
            }
            reader.Close();

            // The same command object is reused, so the lookup's parameters are cleared and
            // rebuilt for the write.
            sc1.Parameters.Clear();
            sc1.Parameters.AddWithValue("@Name", Name);
            sc1.Parameters.AddWithValue("@Wert", Wert);
            if (iId > 0)
            {               // Eintrag gefunden
                sc1.CommandText = "UPDATE Einstellungen SET Wert=@Wert, BearbeitetAm=@BearbeitetAm WHERE Id=" + iId.ToString();
                sc1.Parameters.AddWithValue("@BearbeitetAm", DateTime.Now);
                sc1.ExecuteNonQuery();
            }
            else
            {               // nicht gefunden
                sc1.CommandText = "INSERT INTO Einstellungen (Name, Wert, AngelegtAm) VALUES(@Name, @Wert, @AngelegtAm)";
                sc1.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
                sc1.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns Wert of the first row with that name. A missing row, a NULL value and a closed
        /// database all give an empty string, which callers treat as not set.
        /// </summary>
        public static string GetEinstellung(string Name)
        {
            if (!DatabaseOpen)
                return "";
            sc1 = new SqliteCommand(sql_con);
            sc1.CommandText = "SELECT Wert FROM Einstellungen WHERE Name=@Name";
            sc1.Parameters.AddWithValue("@Name", Name);
            SqliteDataReader reader = sc1.ExecuteReader();
            if (reader.Read())
            {
                string sValue = GetDRString(reader, 0);
                reader.Close();
                return sValue;
            }
            reader.Close();
            return "";
        }

        /// <summary>
        /// Applies a configuration barcode split at '|'. Field 1 is ignored and field 2 picks the
        /// type. Type "1" writes the web service data when there are at least 6 fields, and the
        /// device name, booking mode, limit and flag string when there are at least 10. Type "2"
        /// only switches AnzeigeEinstellungen. Each value goes both into its static field and into
        /// Einstellungen.
        /// </summary>
        public static void SetEinstellungMitScan(string value)
        {
            clsCryptAE crypt = new clsCryptAE("CRYPT_KEY_PLACEHOLDER");

            string[] arr = value.Split('|');
            if (arr.Length > 2)
            {          
                switch (arr[1])
                {
                    case "1":
                        if (arr.Length > 5)
                        {
                            // Fields 5 and 6 arrive encrypted: the static fields get the decrypted
                            // text, while Einstellungen keeps the encrypted form, which Init
                            // decrypts again.
                            sWSURL = arr[2];
                            SetEinstellung("WSURL", sWSURL);
                            sWSBCode = arr[3];
                            SetEinstellung("WSBCode", sWSBCode);
                            sWSUser = crypt.DecryptData(arr[4]);
                            SetEinstellung("WSUser", arr[4]);
                            sWSPasswort = crypt.DecryptData(arr[5]);
                            SetEinstellung("WSPass", arr[5]);
                        }

                        if (arr.Length > 9)
                        {
                            sHandheldName = arr[6];
                            SetEinstellung("HandheldName", sHandheldName);
                            iKstBuchArt = CI(arr[7]);
                            SetEinstellung("KSTGLNAktion", iKstBuchArt.ToString());
                            fGrenzwert = CK(arr[8]);
                            SetEinstellung("Eingabegrenzwert", fGrenzwert.ToString());
                            // The flag string needs at least 8 characters, one digit per setting
                            // in this order: unit-only input, auto increment, immediate transfer,
                            // certificate errors, web display, logging display, settings display,
                            // continuous scan. For example, "10110101" gives 1, off, 1, 1, 0, 1,
                            // 0, 1. A shorter string is only logged.
                            if (arr[9].Length > 7)
                            {
                                iEingabeNurInEinheit = CI(arr[9].Substring(0, 1));
                                SetEinstellung("EingabeNurInEinheit", iEingabeNurInEinheit.ToString());
                                // Stored as "True" or "False", which CJN in Init reads back
                                // correctly.
                                gbAutoIncrement = arr[9].Substring(1, 1) == "1";
                                SetEinstellung("ScannerAutoIncrement", gbAutoIncrement.ToString());
                                iSofortUebertragen = CI(arr[9].Substring(2, 1));
                                SetEinstellung("SofortUebertragen", iSofortUebertragen.ToString());
                                iIgnoreCertifikateErrors = CI(arr[9].Substring(3, 1));
                                SetEinstellung("IgnoreCertifikateErrors", iIgnoreCertifikateErrors.ToString());
                                iAnzeigeWEB = CI(arr[9].Substring(4, 1));
                                SetEinstellung("AnzeigeWEB", iAnzeigeWEB.ToString());
                                iAnzeigeLogging = CI(arr[9].Substring(5, 1));
                                SetEinstellung("AnzeigeLogging", iAnzeigeLogging.ToString());
                                iAnzeigeEinstellungen = CI(arr[9].Substring(6, 1));
                                SetEinstellung("AnzeigeEinstellungen", iAnzeigeEinstellungen.ToString());
                                iContinuousScan = CI(arr[9].Substring(7, 1));
                                SetEinstellung("ContinuousScan", iContinuousScan.ToString());
                            }
                            else
                            {
                                Writelog(myRes.GetText(Resource.String.LongFlagFormatUnknown), "L");
                            }
                            // An optional ninth digit sets WartungKill35; an 8-character string
                            // leaves it unchanged.
                            if (arr[9].Length > 8)
                            {
                                iWartungKill35 = CI(arr[9].Substring(8, 1));
                                SetEinstellung("WartungKill35", iWartungKill35.ToString());
                            }
                        }
                        Writelog(myRes.GetText(Resource.String.configurationprinted), "L");
                        Writelog(GetUIString(Resource.String.usernameInEinstellungen) + sWSUser, "L");
                        break;

                    case "2":
                        if (arr.Length > 2)
                        {
                            iAnzeigeEinstellungen = 0; 
                            // CJN switches the settings display on for "1", "true" or any other
                            // non-zero text, and off for "0", "false" or empty text.
                            if (CJN(arr[2]))
                                iAnzeigeEinstellungen = 1;
                            SetEinstellung("AnzeigeEinstellungen", iAnzeigeEinstellungen.ToString());
                        }
                        Writelog(myRes.GetText(Resource.String.configurationprinted), "L");
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Fetches company information from the web service as XML, loads it into a DataSet and
        /// stores each row of table "info" as a setting, with column 0 as the name and column 1 as
        /// the value. Within this class, this loop is the only writer of keys such as Adresse0,
        /// UserKostenstellen and PWaktPer. Returns false on a null reply (logged as a warning), no
        /// connection or any exception.
        /// </summary>
        public static bool UserKostenstellen(bool bLog)
        {
            string sstep = "§1.";
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoDatabase);
                return false;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.IoConnectionNotOpen);
                return false;
            }

            KostWebService.kost WebService = new KostWebService.kost();
            WebService.Url = sWSURL;
            try
            {
                sstep = "§2.";
                string Info = WebService.AEBetriebsinfo(sWSBCode, sWSUser, sWSPasswort);
                if (Info == null)
                {
                    Writelog(myRes.GetText(Resource.String.NOServerconnection), "W", 0, "OK");
                    return false;
                }
                sstep = "§3.";
                System.IO.StringReader xmlSR = new StringReader(Info);
                sstep = "§4.";
                DataSet ds = new DataSet();
                sstep = "§5.";
                ds.ReadXml(xmlSR);
                sstep = "§6.";
                // If the reply has no "info" table, Tables returns null and the loop throws; the
                // catch reports that as step §6.
                foreach (DataRow datarow in ds.Tables["info"].Rows)
                {
                    SetEinstellung(datarow[0].ToString(), datarow[1].ToString());
                }
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message + " (!!! " + e.InnerException?.ToString() + " !!!)";
                return false;
            }
            stopWatch.Stop();
            // Get the elapsed time in seconds.
            string elapsedTime = stopWatch.Elapsed.TotalSeconds.ToString("#.##");
            if (bLog)
            {
                Writelog(GetUIString(Resource.String.LoadedIn) + " " + elapsedTime + " " + GetUIString(Resource.String.seconds), "L");
            }
            return true;
        }

        public static bool Stammdatenabgleich()
        {
            string sstep = "§1.";
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoDatabase);
                return false;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.IoConnectionNotOpen);
                return false;
            }
            // A result of 0 or a negative code is logged as not booked, with sLastError, and the
            // sync continues.
            int anzneu = AnzahlNeueBarcodes();
            if (anzneu > 0)
            {
                int ret = BucheNeueBarcodes();
                if (ret > 0)
                {
                    Writelog(ret.ToString() + myRes.GetText(Resource.String.NewBarcodesbooked), "W", 0, "OK");
                }
                else
                {
                    Writelog(myRes.GetText(Resource.String.BarcodeforArticlenotbooked)+":"+ sLastError,"E", 0, "Error");
                }
            }

            # region  nicht übertragenen Erfassungen werden übertragen
            Dictionary<int, String> ErfNichtUebertragen = NichtUebertrageneErf();
            sstep = "§1.0.1 ";
            // Every untransferred header is retried on each call. erf.Value holds the Art code and
            // is passed as Bemerkung, but BucheErfassungen uses Bemerkung only when it creates a
            // new header, so it has no effect for an existing EId.
            foreach (KeyValuePair<int, string> erf in ErfNichtUebertragen)
            {
                // 2015-10-30  wird immer neu versucht
                int iret = BucheErfassungen("", 0, erf.Value, DateTime.Now, erf.Key);
                // erf.ToString() prints the pair as [EId, Art], for example [12, INV].
                if (iret>0)
                    Writelog(GetUIString(Resource.String.Transfer)+erf.ToString()+GetUIString(Resource.String.postet),"W",erf.Key, "OK");
                else
                    Writelog(GetUIString(Resource.String.Transfer) + erf.ToString() + GetUIString(Resource.String.notposted), "E", 0, WSFehlernummer(iret));
            }
            #endregion

            #region Download Kostenstellen
            sstep = "§1.1 ";
            DataTable dt = new DataTable();
            KostWebService.kost WebService = new KostWebService.kost();
            WebService.Url = sWSURL;
            sstep = "§1.2";
            // A 500 ms pause comes before each web service download; the later blocks use the same
            // pause.
            Thread.Sleep(500);
            try
            {
                dt = WebService.AEKostenstellen(sWSBCode, sWSUser, sWSPasswort);
                sstep = "§1.2.1 ";
                if (dt != null)
                {
                    // Mark-and-sweep in one transaction: all rows are flagged Deleted=1, each
                    // server row clears the flag by an update or an insert, and rows still flagged
                    // are deleted. An exception leaves the using block without Commit, so the
                    // transaction rolls back and the table keeps its previous content. A null
                    // reply skips the block entirely.
                    lock (sql_con)
                    {
                        using (SqliteTransaction trans = sql_con.BeginTransaction())
                        {
                            SqliteCommand command = new SqliteCommand(sql_con);
                            command.CommandText = "UPDATE Kostenstellen set Deleted=1";
                            command.ExecuteNonQuery();
                            sstep = "§1.3 ";
                            int Anz = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                sstep = "§1.3.1 ";
                                command.Parameters.Clear();
                                // Cost centres are matched by KSCode. The KId found is kept in Anz
                                // and used as the row key for the update.
                                command.CommandText = "SELECT KId FROM Kostenstellen WHERE KSCode=@KSCode";
                                command.Parameters.AddWithValue("@KSCode", CS(dr["KSCode"], -1));
                                SqliteDataReader reader = command.ExecuteReader();
                                sstep = "§1.3.2 ";

                                Anz = 0;
                                if (reader.Read())
                                {
                                    Anz = reader.GetInt32(0);
                                }
                                reader.Close();
                                sstep = "§1.3.3 ";
                                if (Anz > 0)
                                {
                                    sstep = "§1.3.4 ";
                                    command.CommandText = "UPDATE Kostenstellen SET KSCode=@KSCode ,Bezeichnung=@Bezeichnung"
                                        + ",BearbeitetAm=@BearbeitetAm,Deleted=0 WHERE KId=" + Anz.ToString();
                                    // Apostrophes are removed from the name before it is stored,
                                    // in both the update and the insert.
                                    command.Parameters.AddWithValue("@Bezeichnung", CS(dr["Bezeichnung"], -1).Replace("'", ""));
                                    command.Parameters.AddWithValue("@BearbeitetAm", DateTime.Now.ToString());
                                    command.ExecuteNonQuery();
                                }
                                else
                                {
                                    sstep = "§1.3.5 ";
                                    command.CommandText = "INSERT INTO Kostenstellen(KSCode,Bezeichnung,AngelegtAm,Deleted)" +
                                        "VALUES (@KSCode, @Bezeichnung, @AngelegtAm,0)";
                                    command.Parameters.AddWithValue("@Bezeichnung", CS(dr["Bezeichnung"], -1).Replace("'", ""));
                                    command.Parameters.AddWithValue("@AngelegtAm", DateTime.Now.ToString());
                                    command.ExecuteNonQuery();
                                }
                            }
                            sstep = "§1.4 ";
                            command.Parameters.Clear();
                            command.CommandText = "DELETE FROM Kostenstellen WHERE Deleted=1";
                            command.ExecuteNonQuery();
                            trans.Commit();
                        }
                    }
                    Thread.Sleep(500);
                }
                // The count is taken and logged even when the reply was null and the table was
                // left unchanged.
                int anz = AnzahlKostenstellen;      //Kostenstellen zählen
                Writelog(anz.ToString() + " " + myRes.GetText(Resource.String.KitchenCostcenterImported), "L");
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message + " (!!! " + e.InnerException?.ToString() + " !!!)";
                return false;
            }
            #endregion
            #region Download Bacodes Nummern Bezeichnung EKEH, Gruppe
            sstep = "§2.1 ";
            Thread.Sleep(500);
            try
            {
                dt = WebService.AEStammdaten(sWSBCode, sWSUser, sWSPasswort);
                sstep = "§2.2 ";
                if (dt != null)
                {
                    lock (sql_con)
                    {
                        using (SqliteTransaction trans = sql_con.BeginTransaction())
                        {
                            SqliteCommand command = new SqliteCommand(sql_con);
                            command.CommandText = "UPDATE Stammdaten set Deleted=1";
                            command.ExecuteNonQuery();
                            sstep = "§2.3 ";
                            int Anz = 0; int SId = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                Anz++;
                                // Master rows are matched on the pair Barcode and PaNr, so the
                                // same barcode with another PaNr becomes a separate row.
                                // GetBarcode(string) then picks among them by PaNr order.
                                command.CommandText = "SELECT SId FROM Stammdaten WHERE Barcode=@Barcode AND PaNr=@PaNr";
                                command.Parameters.AddWithValue("@Barcode", CS(dr["Barcode"], -1));
                                command.Parameters.AddWithValue("@PaNr", CI(CS(dr["PaNr"], -1)));
                                SqliteDataReader reader = command.ExecuteReader();
                                SId = 0;
                                if (reader.Read())
                                {
                                    SId = reader.GetInt32(0);
                                }
                                reader.Close();

                                // After the lookup the parameters are rebuilt. @Barcode is added
                                // only for the insert, because the update finds the row by SId.
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@EKA", CS(dr["EKA"], -1));
                                command.Parameters.AddWithValue("@ALTBEZ", CS(dr["ALTBEZ"], -1) );
                                command.Parameters.AddWithValue("@EKEH", CS(dr["EKEH"], -1));
                                command.Parameters.AddWithValue("@Gruppe", CI(CS(dr["Gruppe"], -1)));
                                command.Parameters.AddWithValue("@ECNr", CI(CS(dr["ECNr"], -1)));
                                command.Parameters.AddWithValue("@Rank", CI(CS(dr["Rank"], -1)));
                                command.Parameters.AddWithValue("@PaNr", CI(CS(dr["PaNr"], -1)));
                                if (SId > 0)
                                {
                                    command.CommandText = "UPDATE Stammdaten SET EKA=@EKA,ALTBEZ=@ALTBEZ,EKEH=@EKEH,Gruppe=@Gruppe,ECNr=@ECNr,Rank=@Rank,PaNr=@PaNr,BearbeitetAm=@BearbeitetAm,Deleted=0 WHERE SId=" + SId.ToString();
                                    command.Parameters.AddWithValue("@BearbeitetAm", DateTime.Now);
                                }
                                else
                                {
                                    command.CommandText = "INSERT INTO Stammdaten(Barcode,EKA,ALTBEZ,EKEH,Gruppe,ECNr,Rank,PaNr,AngelegtAm,Deleted)VALUES(@Barcode,@EKA,@ALTBEZ,@EKEH,@Gruppe,@ECNr,@Rank,@PaNr,@AngelegtAm,0)";
                                    command.Parameters.AddWithValue("@Barcode", dr["Barcode"]);
                                    command.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
                                }
                                command.ExecuteNonQuery();
                            }
                            sstep = "§2.4 ";
                            command.Parameters.Clear();
                            command.CommandText = "DELETE FROM Stammdaten WHERE Deleted=1";
                            command.ExecuteNonQuery();
                            trans.Commit();
                        }
                    }
                }
                Thread.Sleep(500);
                int anz = AnzahlBarcodes;
                Writelog(anz.ToString() + " " + myRes.GetText(Resource.String.Barcodesimported), "L");
            }
            catch (Exception e)
            {
                // Unlike the other blocks, this error text also carries the stack trace.
                sLastError = sstep + e.Message + " Stacktrace:" + e.StackTrace;
                return false;
            }
            #endregion
            #region Artikel ohne Barcode
            sstep = "§3.1 ";
            Thread.Sleep(500);
            try
            {
                dt = WebService.EkaOhneBarcodes(sWSBCode, sWSUser, sWSPasswort);
                if (dt != null)
                {
                    lock (sql_con)
                    {
                        using (SqliteTransaction trans = sql_con.BeginTransaction())
                        {
                            sstep = "§3.2 ";
                            SqliteCommand command = new SqliteCommand(sql_con);
                            command.CommandText = "UPDATE EkaOB set Deleted=1";
                            command.ExecuteNonQuery();
                            int EkaId = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                sstep = "§3.3 ";
                                // Articles without barcode are matched by Code against the
                                // server's IDCode. The update leaves Barcode, SId and Uebertragen
                                // alone, so a barcode assigned on the device survives a sync as
                                // long as the server still lists the code.
                                command.CommandText = "SELECT EkaId FROM EkaOB WHERE Code=@Code";
                                command.Parameters.AddWithValue("@Code", CS(dr["IDCode"], -1));
                                SqliteDataReader reader = command.ExecuteReader();
                                EkaId = 0;
                                if (reader.Read())
                                {
                                    EkaId = reader.GetInt32(0);
                                }
                                reader.Close();
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@EkaNr", CI(CS(dr["EkaNr"], -1)));
                                command.Parameters.AddWithValue("@ECNr", CI(CS(dr["ECNr"], -1)));
                                command.Parameters.AddWithValue("@Bezeichnung", CS(dr["Bezeichnung"], -1));
                                command.Parameters.AddWithValue("@altBez", CS(dr["altBez"], -1));
                                command.Parameters.AddWithValue("@WGName", CS(dr["Warengruppe"], -1));
                                command.Parameters.AddWithValue("@EKEH", CS(dr["EKEH"], -1));
                                // RMenge goes through CS and CK, so a missing or unparsable
                                // quantity becomes 0.
                                command.Parameters.AddWithValue("@RMenge", CK(CS(dr["RMenge"], -1)));
                                command.Parameters.AddWithValue("@REZEH", CS(dr["REZEH"], -1));
                                command.Parameters.AddWithValue("@Datum", DateTime.Now);
                                if (EkaId > 0)
                                {
                                    sstep = "§3.3.1 ";
                                    command.CommandText = "UPDATE EkaOB SET EkaNr=@EkaNr, ECNr=@ECNr, Bezeichnung=@Bezeichnung" +
                                        " , altBez=@altBez, WGName=@WGName, EKEH=@EKEH, " +
                                        "RMenge=@RMenge, REZEH=@REZEH, Datum=@Datum, Deleted=0 WHERE EkaId=" + EkaId.ToString();
                                    command.ExecuteNonQuery();
                                }
                                else
                                {
                                    sstep = "§3.3.2 ";
                                    command.CommandText = "INSERT INTO EkaOB(EkaNr, ECNr, Code, Bezeichnung, altBez, WGName, EKEH, RMenge, REZEH, Datum, Deleted)" +
                                           "VALUES(@EkaNr, @ECNr, @Code, @Bezeichnung, @altBez, @WGName, @EKEH, @RMenge, @REZEH, @Datum, 0)";
                                    command.Parameters.AddWithValue("@Code", CS(dr["IDCode"], -1));
                                    command.ExecuteNonQuery();
                                }
                            }
                            sstep = "§3.3.3 ";
                            command.Parameters.Clear();
                            command.CommandText = "DELETE FROM EkaOB WHERE Deleted=1";
                            command.ExecuteNonQuery();
                            trans.Commit();
                        }
                    }
                }
                sstep = "§3.4 ";
                int anz = AnzahlEkaOB;
                Writelog(anz.ToString() + " " + myRes.GetText(Resource.String.ArticlewithoutBarcodeimported), "L");
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return false;
            }
            #endregion 
            // Company settings are reloaded last. A failure here is logged but does not change the
            // true result.
            if (UserKostenstellen(false))
                Writelog(myRes.GetText(Resource.String.AllowedCostcentersLoaded), "L");
            else
            {
                Writelog(myRes.GetText(Resource.String.AllowedCostcentersNetLoaded), "L");
                Writelog(sLastError, "L");
            }

            // Get the elapsed time in seconds.

            stopWatch.Stop();
            // The "#.##" format drops leading zeros and trailing zeros: 2.5 seconds prints as 2.5,
            // 0.5 as .5 and 12.0 as 12, with the culture's decimal separator.
            string elapsedTime = stopWatch.Elapsed.TotalSeconds.ToString("#.##");
            Writelog(GetUIString(Resource.String.LoadedIn) + " " + elapsedTime + " " + GetUIString(Resource.String.seconds), "L");

            return true;
        }

        /// <summary>
        /// A positive SId reads a Stammdaten row. Zero or a negative value reads the EkaOB row
        /// whose EkaId is -SId, mapped into the same column layout with Gruppe -1. Its Einheit is
        /// built as EKEH=RMenge*REZEH, so RMenge 5 gives "KG=5.0*ST". Returns null when no row
        /// matches.
        /// </summary>
        public static clsBarcode GetBarcode(int SId)
        {
            SqliteCommand command = new SqliteCommand(sql_con);
            if (SId > 0)        // Stammtabelle
                command.CommandText = "SELECT SId, Barcode, EKA, ALTBEZ, EKEH AS Einheit, Gruppe, ECNr, PaNr, '' AS Code, 0 AS EkaId FROM Stammdaten WHERE SId=" + SId.ToString();
            else                // Ekaob
                command.CommandText = "SELECT 0 AS SId, '' AS Barcode, Bezeichnung AS EKA, altBez AS ALTBEZ, " +
                "EkaOB.EKEH || '=' || cast(EkaOB.RMenge AS text) || '*' || EkaOB.REZEH AS Einheit, " +
                " -1 AS Gruppe, ECNr, 0 AS PaNr, Code, EkaId FROM EkaOB WHERE EkaId=" + (SId * -1).ToString();

            SqliteDataReader reader = command.ExecuteReader();
            clsBarcode myBC = null;
            if (reader.Read())
            {
                myBC = new clsBarcode();
                myBC.ID = 0;
                myBC.SId = GetDRInt(reader, 0);
                myBC.Barcode = GetDRString(reader, 1);
                myBC.EKA = GetDRString(reader, 2);
                myBC.AltBez = GetDRString(reader, 3);
                myBC.EKEH = GetDRString(reader, 4);
                myBC.Gruppe = GetDRInt(reader, 5);
                myBC.ECNr = GetDRInt(reader, 6);
                myBC.PaNr = GetDRInt(reader, 7);
                myBC.IDCode = GetDRString(reader, 8);
                myBC.EkaID = GetDRInt(reader, 9);
                myBC.MengeEKEH = 0;
                myBC.MengeREZEH = 0;
            }
            reader.Close();
            return myBC;
        }

        /// <summary>
        /// Looks up a barcode in Stammdaten only. When the barcode exists under several PaNr
        /// values, the row with the lowest PaNr is taken. IDCode is left unset, and an unknown
        /// barcode returns null.
        /// </summary>
        public static clsBarcode GetBarcode(string sBarcode)        // nur aus der Tabelle Stammdaten
        {
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT SId, Barcode, EKA, ALTBEZ, EKEH, Gruppe, ECNr, Rank, PaNr, AngelegtAm, Deleted FROM Stammdaten WHERE Barcode=@Barcode ORDER By PaNr";
            command.Parameters.AddWithValue("@Barcode", sBarcode);

            SqliteDataReader reader = command.ExecuteReader();
            clsBarcode myBC = null;
            if (reader.Read())
            {
                myBC = new clsBarcode();
                myBC.SId = GetDRInt(reader, 0);
                myBC.Barcode = GetDRString(reader, 1);
                myBC.EKA = GetDRString(reader, 2);
                myBC.AltBez = GetDRString(reader, 3);
                myBC.EKEH = GetDRString(reader, 4);
                myBC.Gruppe = GetDRInt(reader, 5);
                myBC.ECNr = GetDRInt(reader, 6);
                myBC.PaNr = GetDRInt(reader, 7);
                myBC.MengeEKEH = 0;
                myBC.MengeREZEH = 0;
                myBC.EkaID = 0;
            }
            reader.Close();
            return myBC;
        }

        public static clsBarcode GetInput(int EDId)
        {
            clsBarcode myBC = null;
            SqliteCommand command = new SqliteCommand(sql_con);
            // The SId decides the source table. 0, NULL or no row (CS gives "" and CI gives 0)
            // means the entry refers to an EkaOB article; any other value means a Stammdaten
            // article.
            command.CommandText = "SELECT SId FROM ErfDetail WHERE EDId=" + EDId.ToString();
            String iSid = CS(command.ExecuteScalar(),-1);
            string sSQL = "SELECT E.SId, E.EkaId, S.Barcode, S.EKA, S.ALTBEZ, S.EKEH as Einheit, S.Gruppe, S.ECNr, S.PaNr, E.MEKEH, E.MREZEH, E.EId " +
                " FROM Stammdaten AS S INNER JOIN ErfDetail AS E ON S.SId=E.SId WHERE E.EDId=" + EDId.ToString();
            if (CI(iSid)==0)         // Arikel von Ekaob
                sSQL = "SELECT E.SId, E.EkaId, '' AS Barcode, S.Bezeichnung AS EKA, S.ALTBEZ, S.EKEH || '=' || S.RMenge || '*' || S.REZEH as Einheit, 0 as Gruppe, S.ECNr, 0 AS PaNr, E.MEKEH, E.MREZEH, E.EId " +
                    " FROM EkaOB AS S INNER JOIN ErfDetail AS E ON S.EkaId=E.EkaId WHERE E.EDId=" + EDId.ToString();
            command.CommandText = sSQL;

            SqliteDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                myBC = new clsBarcode();
                myBC.SId = GetDRInt(reader, 0);
                myBC.EkaID = GetDRInt(reader, 1);
                myBC.Barcode = GetDRString(reader, 2);
                myBC.EKA = GetDRString(reader, 3);
                myBC.AltBez = GetDRString(reader, 4);
                myBC.EKEH = GetDRString(reader, 5);
                myBC.Gruppe = GetDRInt(reader, 6);
                myBC.ECNr = GetDRInt(reader, 7);
                myBC.PaNr = GetDRInt(reader, 8);
                myBC.MengeEKEH = GetDRFloat(reader, 9);
                myBC.MengeREZEH = GetDRFloat(reader, 10);
                myBC.EId = GetDRInt(reader, 11);
                myBC.Uebertragen = 0;
                // For an entry already attached to a header, that header's Uebertragen is copied,
                // so callers can tell whether it has been sent; open entries keep 0.
                if (myBC.EId > 0)
                {
                    SqliteCommand command2 = new SqliteCommand(sql_con);
                    command2.CommandText = "SELECT Uebertragen FROM Erf WHERE EId=" + myBC.EId.ToString();
                    myBC.Uebertragen = CI(CS(command2.ExecuteScalar(), -1));
                }
            }
            reader.Close();

            return myBC;
        }

        // gibt die neue SId zurück
        public static int NeuerBarcode(clsBarcode myBC, string BCneu)
        {
            // Creates a Stammdaten row for a barcode scanned as unknown and returns the new SId,
            // or -1 with sLastError. It also adds an EkaOB row with Uebertragen NULL, so
            // BucheNeueBarcodes uploads it. That row's SId is the article's original SId, which
            // BucheNeueBarcodes joins to send the known barcode; an EkaOB article has SId 0 and
            // sends none.
            SqliteCommand command = new SqliteCommand(sql_con);
            try
            {
                int Gruppe = 0;
                // Gruppe is 1 when MengeREZEH is positive and 0 otherwise. The same value is
                // stored in WGName as "1" or "0", and BucheNeueBarcodes sends it as Gruppe.
                if (myBC.MengeREZEH > 0)
                    Gruppe = 1;
                command.CommandText = "INSERT INTO Stammdaten(Barcode,EKA,ALTBEZ,EKEH,Gruppe,ECNr,Rank,PaNr,AngelegtAm,Deleted)" +
                    "VALUES(@Barcode,@EKA,@ALTBEZ,@EKEH,@Gruppe,@ECNr,@Rank,@PaNr,@AngelegtAm,0)";
                command.Parameters.AddWithValue("@Barcode", BCneu);
                command.Parameters.AddWithValue("@EKA", myBC.EKA);
                command.Parameters.AddWithValue("@ALTBEZ", myBC.AltBez);
                command.Parameters.AddWithValue("@EKEH", myBC.EKEH);
                command.Parameters.AddWithValue("@Gruppe", Gruppe);
                command.Parameters.AddWithValue("@ECNr", myBC.ECNr);
                command.Parameters.AddWithValue("@Rank", 0);
                command.Parameters.AddWithValue("@PaNr", myBC.PaNr);
                command.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
                command.ExecuteNonQuery();
                command.CommandText = "select last_insert_rowid()";
                int SId = CI(command.ExecuteScalar().ToString());
                // die NeuerBarcod muss auch in Ekaob eingetragen wrden
                command.CommandText = "INSERT INTO EkaOB(EkaNr, ECNr, Code, Bezeichnung, altBez, WGName, EKEH, RMenge, REZEH, Barcode, Datum, Deleted, SId)" +
                      "VALUES(@EkaNr, @ECNr, @Code, @Bezeichnung, @altBez, @WGName, @EKEH, @RMenge, @REZEH, @Barcode, @Datum, 0, @SId)";
                command.Parameters.AddWithValue("@EkaNr", 0);
                command.Parameters.AddWithValue("@ECNr", myBC.ECNr);
                command.Parameters.AddWithValue("@Code", myBC.IDCode);
                command.Parameters.AddWithValue("@Bezeichnung", myBC.EKA);
                command.Parameters.AddWithValue("@altBez", myBC.AltBez);
                command.Parameters.AddWithValue("@WGName", CS(Gruppe, -1));
                command.Parameters.AddWithValue("@EKEH", myBC.EEH());
                command.Parameters.AddWithValue("@RMenge", 0);
                command.Parameters.AddWithValue("@REZEH", myBC.REH());
                command.Parameters.AddWithValue("@Barcode", BCneu);
                command.Parameters.AddWithValue("@Datum", DateTime.Now);
                command.Parameters.AddWithValue("@SId", myBC.SId);
                command.ExecuteNonQuery();
                return SId;
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                return -1;
            }
        }


        /// <summary>
        /// Stores one scanned quantity as an open ErfDetail row (EId NULL) and returns its EDId.
        /// With BCunbekannt set, NeuerBarcode first creates the barcode and its new SId is used; a
        /// failure there is logged and returns -1. Other database errors are not caught.
        /// </summary>
        public static int NeueEingabe(clsBarcode BC, string BCunbekannt = null)
        {
            SqliteCommand command = new SqliteCommand(sql_con);
            long SId = BC.SId;
            if (BCunbekannt != null)
            {
                SId = NeuerBarcode(BC, BCunbekannt);    // Barcode neu anlegen
                if (SId < 0)
                {
                    Writelog(sLastError, "E", 0, BCunbekannt);
                    return -1;
                }
            }
            command.CommandText = "INSERT INTO ErfDetail(Art,SId,EkaId,MEKEH,MREZEH,AngelegtAm)" +
                "VALUES(@Art,@SId,@EkaID,@MEKEH,@MREZEH,@AngelegtAm)";
            command.Parameters.AddWithValue("@Art", BC.Art);
            command.Parameters.AddWithValue("@SId", SId);
            command.Parameters.AddWithValue("@EkaID", BC.EkaID);
            string message = "";
            // A zero quantity is stored as NULL, so sum() in BucheErfassungen and the
            // negative-value count ignore it. The log text joins both parts: quantities 2 and 3
            // give "2 EEH  + 3 REH " followed by the description.
            if (BC.MengeEKEH != 0)
            {
                command.Parameters.AddWithValue("@MEKEH", BC.MengeEKEH);
                message = BC.MengeEKEH.ToString() + " " + BC.EEH() + " ";
            }
            else
            {
                command.Parameters.AddWithValue("@MEKEH", System.DBNull.Value);
            }
            if (BC.MengeREZEH != 0)
            {
                command.Parameters.AddWithValue("@MREZEH", BC.MengeREZEH);
                if (message.Length > 0)
                    message += " + ";
                message = message + BC.MengeREZEH.ToString() + " " + BC.REH() + " ";
            }
            else
            {
                command.Parameters.AddWithValue("@MREZEH", System.DBNull.Value);
            }
            command.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
            command.ExecuteNonQuery();
            command.CommandText = "select last_insert_rowid()";
            object oret= command.ExecuteScalar();
            // Logging with Art "S" and the EDId as Id lets UpdateEingabe find and replace this
            // entry later.
            Writelog(message + BC.Bezeichnung, "S", Convert.ToInt32(oret), BC.Barcode);
            return Convert.ToInt32(oret);
        }

        /// <summary>
        /// Overwrites both quantities of one entry; here zero is stored as 0, not NULL. It then
        /// removes that entry's previous "S" log lines and writes a new one from the given text.
        /// Returns the number of rows updated, which is 0 for an unknown EDId.
        /// </summary>
        public static int UpdateEingabe(int EDId, double dEKEH, double dREZEH, string Bezeichnung, string Barcode, string MengeUndEinheit)
        {
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "UPDATE ErfDetail SET MEKEH=@MEKEH, MREZEH=@MREZEH WHERE EDId=@EDId";
            command.Parameters.AddWithValue("@MEKEH", dEKEH);
            command.Parameters.AddWithValue("@MREZEH", dREZEH);
            command.Parameters.AddWithValue("@EDId", EDId);
            int ret = command.ExecuteNonQuery();
            command.CommandText = "DELETE FROM Log WHERE Art='S' AND Id="+ EDId.ToString();
            command.ExecuteNonQuery();
            Writelog(MengeUndEinheit + Bezeichnung, "S", EDId, Barcode );
            return ret;
        }

        /// <summary>
        /// Keeps only the characters that char.IsLetter or char.IsDigit accept, so "AB-12 3"
        /// becomes "AB123"; non-ASCII letters and digits are kept too.
        /// </summary>
        public static string SaveBarcodeStr(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (char.IsLetter(c) || char.IsDigit(c))
                {
                    sb.Append(c);
                }
            }
            return (sb.ToString());
        }


        /// <summary>
        /// Uploads all locally assigned EkaOB barcodes in one call and returns the number of rows
        /// marked as sent. Otherwise it returns a code: -999 no connection, -998 not open, -997
        /// nothing to send, -996 read failure, -995 web service exception, or -1 when the server
        /// returned a negative code, which is logged with its text. A server result of 0 or more
        /// counts as accepted.
        /// </summary>
        public static int BucheNeueBarcodes()
        {
            string sstep = "§4.1 ";
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoConnectiontoDatabase);
                return -999;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.OpenConnectiontoDatabase);
                return -998;
            }

            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT Count(EkaId) as Anz FROM EkaOB WHERE (Barcode<>'') AND (Uebertragen IS NULL)";
            int k = Convert.ToInt32(command.ExecuteScalar());
            if (k == 0)
                return -997;



            sstep = "§4.2 ";
            // The array is sized from the count just taken with the same filter that the reader
            // below uses.
            KostWebService.PPCBarcode[] iBC = new KostWebService.PPCBarcode[k];

            try
            {
                command.CommandText = "SELECT EkaOB.EkaId, EkaOB.Code, EkaOB.Barcode, Stammdaten.Barcode as BCB, Stammdaten.Gruppe, EkaOB.WGName, EkaOB.SId " +
                "FROM EkaOB " +
                    " LEFT OUTER JOIN Stammdaten ON EkaOB.SId=Stammdaten.SId " +
                    " WHERE (EkaOB.Barcode<>'') AND (Uebertragen IS NULL)";
                SqliteDataReader reader = command.ExecuteReader();
                int c = 0;
                while (reader.Read())
                {
                    // Each barcode is cleaned by SaveBarcodeStr before it is sent. When cleaning
                    // changes it, the old and new text are logged.
                    string sbc = CS(GetDRString(reader, 2), -1);
                    string nsbc = SaveBarcodeStr(sbc);
                    iBC[c] = new KostWebService.PPCBarcode();
                    iBC[c].IDCode = GetDRString(reader, 1);
                    iBC[c].Barcode = nsbc;
                    // When the row refers to a Stammdaten article (SId not 0), the joined
                    // Stammdaten barcode in column 3 is sent as the already known barcode.
                    if (GetDRInt(reader, 6) != 0)
                        iBC[c].BarcodeBekannt = GetDRString(reader, 3);
                    else
                        iBC[c].BarcodeBekannt = "";
                    iBC[c].Gruppe = GetDRString(reader, 5);
                    if (sbc != nsbc)
                        Writelog(myRes.GetText(Resource.String.BarcodeallowedCharacters), "L", 0, sbc + " -> " + nsbc);
                    c++;
                }
                reader.Close();
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return -996;
            }
            sstep = "§4.3 ";
            KostWebService.kost WebService = new KostWebService.kost();
            WebService.Url = sWSURL;
            try
            {
                int ret = WebService.SchreibeBarcodesFuerArtikel(sWSBCode, sWSUser, sWSPasswort, iBC);
                sstep = "§4.4 ";
                if (ret >= 0)
                {
                    command.CommandText = "UPDATE EkaOB SET Uebertragen=1, UebertragenAm=@Datum WHERE (Barcode<>'') AND (Uebertragen IS NULL)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Datum", DateTime.Now);
                    int rc = command.ExecuteNonQuery();
                    return rc;
                }
                Writelog(myRes.GetText(Resource.String.BarcodeforArticlenotbooked), "E", 0, WSFehlernummer(ret));
                return -1;
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return -995;
            }
        }


        /// <summary>
        /// Asks the web service for its current date, with a 3 second timeout, and returns
        /// DateTime.ToString() in the current culture. On failure it returns "" with sLastError
        /// set; a blank URL fails before any call is made.
        /// </summary>
        public static string AktuellesServerDatum()
        {
            sLastError = "";
            string sstep = "§1.0 ";
            if (sWSURL.Trim().Length ==0)
            {
                sLastError = myRes.GetText(Resource.String.No_WebserviceURL);
                return "";
            }

            KostWebService.kost Kost = new KostWebService.kost();
            Kost.Url = sWSURL;
            Kost.Timeout= 3000;
            try
            {
                sstep = "§1.1 ";
                DateTime Datum = Kost.AktuellesDatum();
                return Datum.ToString();
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return "";
            }
        }


        /// <summary>
        /// Same pattern for the service version, with a 5 second timeout.
        /// </summary>
        public static string AktuelleWebServiceVersion()
        {
            sLastError = "";
            string sstep = "§1.0 ";
            if (sWSURL.Trim().Length == 0)
            {
                sLastError = myRes.GetText(Resource.String.No_WebserviceURL);
                return "";
            }

            KostWebService.kost Kost = new KostWebService.kost();
            Kost.Url = sWSURL;
            Kost.Timeout = 5000;
            try
            {
                sstep = "§1.1 ";
                string version = Kost.WebserviceVersion();
                return version;
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return "";
            }
        }

        /// <summary>
        /// Does nothing when the pending count is 0; otherwise it runs the blocking
        /// BucheNeueBarcodes as a separate task and awaits it. A count of -1 from a query error is
        /// not 0, so the upload is still tried. A positive result is logged as "W" with the row
        /// count as Id.
        /// </summary>
        public static async Task<int> BucheNeueBarcodesAsync()
        {
            if (AnzahlNeueBarcodes() == 0)
                return 0;
            Task<int> task = new Task<int>(() =>
              {
                  return BucheNeueBarcodes();
              });
            task.Start();
            int ret = await task;
            if (ret > 0)
            {
                Writelog(myRes.GetText(Resource.String.BarcodesinERPsystemposted2), "W", ret, "BB_OK");
            }
            return ret;
        }

        /* Übertragung der Erfassungsdaten. Wird die Erfassung als Parameter übergeben (EId<>0) ist dise schon geschrrieben worden und muß jetzt nur übertragen werden 
             */
        public static int BucheErfassungen(string KstCode, int iArt, string Bemerkung, DateTime Datum, int EId = 0, string KSCode2 = "")
        {
            // Saves and sends one Erf header. With EId 0 the open rows become a new header; with
            // an EId set, that existing header is sent again. Returns the server's result, 0 when
            // the header was only saved locally, or a local code: -999/-998 connection, -997
            // nothing to book, -996 to -993 read, header or insert errors with details in
            // sLastError.
            string sstep = "§5.1 ";
            if (sql_con == null)
            {
                sLastError = myRes.GetText(Resource.String.NoConnectiontoDatabase2);
                return -999;
            }
            if (sql_con.State != ConnectionState.Open)
            {
                sLastError = myRes.GetText(Resource.String.OpenConnectiontoDatabase2);
                return -998;
            }

            // Pending barcodes are uploaded ahead of the positions. A failure there is logged but
            // does not stop the booking.
            if (AnzahlNeueBarcodes() > 0)
            {
                if (iSofortUebertragen != 0 || EId != 0)
                {
                    // Neue Barcodes nur dann wenn sofort gebucht oder Erfassung bereits übertragen wird
                    int ret = BucheNeueBarcodes();
                    if (ret > 0)
                    {
                        Writelog(ret.ToString() + " " + myRes.GetText(Resource.String.BarcodesinERPsystemposted), "W", 0, "OK");
                    }
                    else {
                        Writelog(myRes.GetText(Resource.String.BarcodeforArticlenotbooked)+":"+ sLastError,"E", 0, "Error");
                    }
                }
            }
            sstep = "§5.2 ";
            // iNErfArt INV = 0, BST = 1, SLWB = 2, WEG = 3, PFL = 4, PERS = 5
            string[] NErfArt = new string[] { "INV", "BST", "SLWB", "WEG", "PFL", "PERS" };
            string sBemerkung = "";
            // iArt 3 and any unknown value get the WEG heading through default. The heading is
            // used only in the log text written when a new header is created.
            switch (iArt)
            {
                case 0: sBemerkung = GetUIString(Resource.String.ueberschInventur); break;
                case 1: sBemerkung = GetUIString(Resource.String.ueberschBest); break;
                case 2: sBemerkung = GetUIString(Resource.String.ueberschSLWB); break;
                case 4: sBemerkung = GetUIString(Resource.String.ueberschPflWEG); break;
                case 5: sBemerkung = GetUIString(Resource.String.ueberschPers); break;
                default: sBemerkung = GetUIString(Resource.String.ueberschWEG); break;
            }
            if (CS(Bemerkung, -1) != "")
                sBemerkung += " " + Bemerkung;
            // The filter selects the open rows (EId NULL) for a new header, or the rows of the
            // given EId. The count covers both ErfDetail and ErfProd and sizes the position array.
            string sBedErfDeta = "Eid IS NULL";
            if (EId != 0)
                sBedErfDeta = "EId=" + EId.ToString();
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT count(EDId) FROM ErfDetail WHERE " + sBedErfDeta;
            int count = Convert.ToInt32(command.ExecuteScalar());
            command.CommandText = "SELECT count(EPId) FROM ErfProd WHERE " + sBedErfDeta;
            count += Convert.ToInt32(command.ExecuteScalar());
            // Nothing to send: an existing header is simply marked transferred and the update
            // count is returned. For a new header the method returns -997 and creates no header.
            if (count == 0)
            {
                if (EId != 0)
                {
                    // wenn die Daten eh schon in der Db stehen, dann wird einfach das Übertragungsdatum auf aktuell gestellt.
                    command.CommandText = "UPDATE Erf SET Uebertragen=1, UebertragenAm=@Datum WHERE EId=" + EId.ToString();
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Datum", DateTime.Now);
                    int irc = command.ExecuteNonQuery();
                    Writelog(myRes.GetText(Resource.String.ErfKorrektVLoadedOK), "L", EId, "Artikelanzahl=0 ");
                    return irc;
                }
                return -997;
            }
            sstep = "§5.3 ";
            if (EId == 0)
            {
                try
                {
                    command.CommandText = "INSERT INTO Erf (Bemerkung, Art, KSCode, NamePPC, AngelegtAm, KSCode2) VALUES(@Bemerkung, @Art, @KSCode, @NamePPC, @AngelegtAm, @KSCode2)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Bemerkung", Bemerkung);
                    // An iArt outside 0 to 5 makes this index throw, which the catch returns as
                    // -993.
                    command.Parameters.AddWithValue("@Art", NErfArt[iArt]);
                    command.Parameters.AddWithValue("@KSCode", KstCode);
                    command.Parameters.AddWithValue("@KSCode2", KSCode2);
                    command.Parameters.AddWithValue("@NamePPC", sHandheldName);
                    command.Parameters.AddWithValue("@AngelegtAm", Datum);
                    int irc = command.ExecuteNonQuery();
                    command.CommandText = "select last_insert_rowid()";
                    object orc = command.ExecuteScalar();
                    EId = Convert.ToInt32(orc);
               
                    // Art 4 headers take the open ErfProd rows, and every other Art takes the open
                    // ErfDetail rows; the other list stays open. With immediate transfer off the
                    // method returns 0 here, and the header stays untransferred until
                    // Stammdatenabgleich resends it.
                    if (iArt == 4)
                    {   // PFL
                        command.CommandText = "UPDATE ErfProd SET EId=" + EId.ToString() + " WHERE EId IS NULL";
                        irc = command.ExecuteNonQuery();
                        Writelog(sBemerkung + " " + myRes.GetText(Resource.String.ErfKorrektVLoadedOK), "L", EId, "Artikelanzahl= " + irc.ToString());
                        SetEinstellung("AktuellePFL", "");
                        if (iSofortUebertragen == 0)
                            return 0;
                    }
                    else
                    {
                        command.CommandText = "UPDATE ErfDetail SET EId=" + EId.ToString() + " WHERE EId IS NULL";
                        irc = command.ExecuteNonQuery();
                        Writelog(sBemerkung + " " + myRes.GetText(Resource.String.ErfKorrektVLoadedOK), "L", EId, "Artikelanzahl= " + irc.ToString());
                        if (iSofortUebertragen == 0)
                            return 0;
                    }
                }
                catch (Exception e)
                {
                    sLastError = sstep + e.Message;
                    return -993;
                }
            }
            sstep = "§5.4 ";
            KostWebService.PPCErf2 pErf = new KostWebService.PPCErf2();
            KostWebService.PPCErfDetail2[] pErfDetail = new KostWebService.PPCErfDetail2[count];
            sstep = "§5.5 ";
            try
            {
                // ErfDetail rows are grouped by barcode, article code and Art with summed
                // quantities, so two scans of one article with 2 and 3 give a single position of
                // 5. When every value in a column is NULL the sum is NULL, and GetDRFloat turns it
                // into 0.
                command.CommandText = "SELECT S.Barcode, EkaOB.Code as Code, E.Art, sum(E.MEKEH) AS MEK, sum(E.MREZEH) as MREZ " +
                        " FROM ErfDetail AS E " +
                        "LEFT JOIN Stammdaten AS S ON S.SId=E.SId " +
                        " LEFT JOIN EkaOB ON EkaOB.EkaId=E.EkaId " +
                        " WHERE (EId=" + EId.ToString() + ") GROUP BY S.Barcode, EkaOB.Code, E.Art";

                SqliteDataReader reader = command.ExecuteReader();
                int iE = 0;
                while (reader.Read())
                {
                    pErfDetail[iE] = new KostWebService.PPCErfDetail2();
                    pErfDetail[iE].Barcode = GetDRString(reader, 0);
                    pErfDetail[iE].IDCode = GetDRString(reader, 1);
                    pErfDetail[iE].Art = GetDRString(reader, 2);
                    pErfDetail[iE].MengeEKEH = GetDRFloat(reader, 3);
                    pErfDetail[iE].MengeREZEH = GetDRFloat(reader, 4);
                    iE++;
                }
                reader.Close();

                // ErfProd rows follow as positions with zero quantities. Their Id is sent as
                // IDCode and the stored scan text as Barcode.
                command.CommandText = "SELECT Barcode, Art, Id "
                        + " FROM ErfProd "
                        + " WHERE (EId=" + EId.ToString() + ")";

                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    pErfDetail[iE] = new KostWebService.PPCErfDetail2();
                    pErfDetail[iE].Barcode = GetDRString(reader, 0);
                    pErfDetail[iE].Art = GetDRString(reader, 1);
                    pErfDetail[iE].IDCode = GetDRString(reader, 2);
                    pErfDetail[iE].MengeEKEH = 0;
                    pErfDetail[iE].MengeREZEH = 0;
                    iE++;
                }
                reader.Close();
                // Grouping can produce fewer positions than count, so the array is trimmed to the
                // number actually filled.
                Array.Resize(ref pErfDetail, iE);
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return -996;
            }
            sstep = "§5.6 ";
            try
            {
                command.CommandText = "SELECT Art, Bemerkung, KSCode, NamePPC, AngelegtAm, KSCode2 FROM Erf WHERE EId=" + EId.ToString();
                SqliteDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    pErf.Art = GetDRString(reader, 0);
                    pErf.Bemerkung = GetDRString(reader, 1);
                    DateTime dt = DateTime.Now;
                    // If the stored date does not parse, TryParse sets dt to DateTime.MinValue,
                    // replacing the DateTime.Now it started with.
                    bool ret = DateTime.TryParse(GetDRString(reader, 4), out dt);
                    pErf.Datum = dt;
                    pErf.KsCode = GetDRString(reader, 2);
                    pErf.KsCode2 = GetDRString(reader, 5);
                    pErf.NamePPC = GetDRString(reader, 3);
                    pErf.Positionen = pErfDetail;
                    reader.Close();
                }
                else
                {
                    reader.Close();
                    sLastError = myRes.GetText(Resource.String.ErfassungsIdnotfound)+ EId.ToString() + myRes.GetText(Resource.String.notfound);
                    return -994;
                }
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return -995;
            }

            sstep = "§5.7 ";
            KostWebService.kost TData = new KostWebService.kost();
            TData.Url = sWSURL;
            try
            {
                // A positive server result marks the header as transferred. Zero or a negative
                // value is returned unchanged and the header stays pending; callers decode the
                // value with WSFehlernummer.
                int irc = TData.AEUebernehmen2(sWSBCode, sWSUser, sWSPasswort, pErf);
                if (irc > 0)
                {
                    command.CommandText = "UPDATE Erf SET Uebertragen=1, UebertragenAm=@Datum WHERE EId=" + EId.ToString();
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@Datum", DateTime.Now);
                    int rc = command.ExecuteNonQuery();
                }
                return irc;
            }
            catch (Exception e)
            {
                sLastError = sstep + e.Message;
                return -996;
            }
        }

        /// <summary>
        /// Async wrapper for a new booking: it sets UebertragungLaeuftGerade, runs BucheErfassungen
        /// with EId 0 on a separate task and logs the result. Note that iArt comes before KstCode
        /// here. A positive result is logged as "W" with the server number, a negative one as "E"
        /// with the decoded text, and 0 writes nothing.
        /// </summary>
        public static async Task<int> BucheErfassung(int iArt, string KstCode, string Bemerkung, DateTime Datum, string KSCode2="")
        {
            UebertragungLaeuftGerade = true;
            Task<int> task = new Task<int>(() =>
            {
                return BucheErfassungen(KstCode,iArt,  Bemerkung,  Datum, 0,  KSCode2);
            });
            task.Start();
            int ret = await task;
            if (ret >= 0)
            {
                if (ret > 0)
                    Writelog(myRes.GetText(Resource.String.AListwithnumber) + ret.ToString() + ")", "W", ret, "BE_OK");
            }
            else
            {
                string fnr = WSFehlernummer(ret);
                Writelog(myRes.GetText(Resource.String.ERPReturnCode) + fnr, "E", 0, Lasterror);
            }
            UebertragungLaeuftGerade = false;
            return ret;
        }

        /// <summary>
        /// Turns a result code into text. -999 to -997 map to fixed resource texts, and -996 to
        /// -993 return the current sLastError. Every other value, including -1 and positive
        /// numbers, is decoded by the web service; if that call fails, the result is the
        /// no-connection text plus the exception message.
        /// </summary>
        public static string WSFehlernummer(int iFNr)
        {
            string retstr = "";
            switch (iFNr)
            {
                case -999:
                    retstr = myRes.GetText(Resource.String.NoConnectiontoDatabase3);
                    break;
                case -998:
                    retstr = myRes.GetText(Resource.String.OpenConnectiontoDatabase3);
                    break;
                case -997:
                    retstr = myRes.GetText(Resource.String.Noentryforbooking);
                    break;
                case -996:
                    retstr = sLastError;
                    break;
                case -995:
                    retstr = sLastError;
                    break;
                case -994:
                    retstr = sLastError;
                    break;
                case -993:
                    retstr = sLastError;
                    break;
                default:

                    try
                    {
                        KostWebService.kost TData = new KostWebService.kost();
                        TData.Url = sWSURL;
                        retstr = TData.FehlernummerDekodieren(iFNr);
                    }
                    catch (Exception e)
                    {
                        retstr = myRes.GetText(Resource.String.NOServerconnection) + e.Message;
                    }
                    break;
            }
            return retstr;
        }

        /// <summary>
        /// Appends one row to Log and forwards it to Meldung. It returns false without notifying
        /// anyone when there is no connection. The insert and last_insert_rowid run as one command
        /// text.
        /// </summary>
        public static bool Writelog(string Text, string Art = "L", int Id = 0, string Text2 = "")
        {
            if (sql_con == null)
                return false;
            lock (sql_con)
            {
                sc1 = new SqliteCommand(sql_con);
                //  Art, Text, Id, Text2
                sc1.CommandText = "INSERT INTO Log (Art, Text, Id, Text2, AngelegtAm) " +
                    " VALUES(@Art, @Text, @Id, @Text2, @AngelegtAm); select last_insert_rowid()";
                sc1.Parameters.Clear();
                sc1.Parameters.AddWithValue("@Art", Art);
                sc1.Parameters.AddWithValue("@Text", Text);
                sc1.Parameters.AddWithValue("@Id", Id);
                sc1.Parameters.AddWithValue("@Text2", Text2);
                sc1.Parameters.AddWithValue("@AngelegtAm", DateTime.Now);
                try
                {
                    object ret = sc1.ExecuteScalar();
                    // The handler runs while the lock on sql_con is held. The lock is re-entrant,
                    // so a handler can log again on the same thread; with no subscriber, logging
                    // still works.
                    Meldung?.Invoke(Art, Text, Id, Text2);
                    return true;
                }
                catch (Exception e)
                {
                    sLastError = e.Message;
                    Meldung?.Invoke("E", "WriteLog: " + sLastError, 0, "WriteLog Exception");
                    return false;
                }
            }
        }
        // liefert Bemerkung, Art, Datum und ggf. Übertragungsdatum einer Erfassung
        public static string ErfassungsInfo(int EId)
        {
            // Builds text of the form "Bemerkung(Art) vom AngelegtAm", plus the transfer time when
            // Uebertragen is 1, or a not-found text for an unknown EId. The reader is opened
            // before the try, so errors in the query reach the caller.
            string msg = "";
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT Art, Bemerkung, AngelegtAm, Uebertragen, UebertragenAm FROM Erf WHERE EId= " + EId.ToString();
            SqliteDataReader reader = command.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    msg = GetDRString(reader, 1) + "(" + GetDRString(reader, 0) + ") vom " + GetDRString(reader, 2);
                    if (GetDRInt(reader, 3) == 1)
                        msg = msg + ", übertragen am " + GetDRString(reader, 4);
                }
                else
                    msg = "Erfassung " + EId.ToString() + " nicht gefunden";
                reader.Close();
            }
            catch (Exception e)
            {
                msg = "Error ErfassungsInfo: " + e.Message;
            }
            reader = null;
            return msg;
        }

        public static string ErfassungsInfoWEC(int EPId)
        {
            // Description, supplier and receipt date of one ErfProd row, separated by newlines.
            string msg = "";
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "SELECT WEGDatum, Bezeichnung, Lieferant, AngelegtAm FROM ErfProd WHERE EPId= " + EPId.ToString();
            SqliteDataReader reader = command.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    msg = GetDRString(reader, 1)+  "\n" + GetDRString(reader, 2) + "\nEingang am: " + GetDRString(reader, 0);
                }
                else
                    msg = "Chargenerfassung " + EPId.ToString() + " nicht gefunden";
                reader.Close();
            }
            catch (Exception e)
            {
                msg = "Error ErfassungsInfoWEC: " + e.Message;
            }
            reader = null;
            return msg;
        }

        /// <summary>
        /// Copies the Log table into a new table named Log_ plus a yyMMddhhmmss timestamp, then
        /// empties Log and writes one entry naming the backup table. If the copy fails, the method
        /// returns before deleting, so Log keeps its rows.
        /// </summary>
        public static void KillLog()
        {
            string TempName = DateTime.Now.ToString("yyMMddhhmmss");
            SqliteCommand command = new SqliteCommand(sql_con);
            command.CommandText = "CREATE TABLE Log_" + TempName + " AS SELECT * FROM Log";
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Meldung?.Invoke("E", "Exc KillLog: " + sLastError, 0, "KillLog");
                return;
            }
            sc1 = new SqliteCommand(sql_con);
            sc1.CommandText = "DELETE FROM Log";
            try
            {
                sc1.ExecuteNonQuery();
                Writelog(myRes.GetText(Resource.String.logdeleted), "L",0, "Log_"+TempName);
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Meldung?.Invoke("E", "Exc KillLog: " + sLastError, 0, "KillLog");

            }
        }

        public static void KillChargenEntry(int EDId)
        {
            // Deletes one ErfProd row, whose EPId is the argument, together with the Log rows of
            // Art "C" that carry that id. The Writelog call inside the lock works because the lock
            // is re-entrant.
            lock (sql_con)
            {
                sc1 = new SqliteCommand(sql_con);
                sc1.CommandText = "DELETE FROM ErfProd WHERE EPId=" + EDId.ToString();
                try
                {
                    sc1.ExecuteNonQuery();
                    sc1.CommandText = "DELETE FROM Log WHERE Art='C' AND Id=" + EDId.ToString();
                    sc1.ExecuteNonQuery();
                    Writelog(myRes.GetText(Resource.String.enetrydeleted), "L", EDId);
                }
                catch (Exception e)
                {
                    sLastError = e.Message;
                    Writelog("Exc KillEntry: " + sLastError, "E", EDId, "KillEntry");
                }
            }
        }

        public static void KillEntry(int EDId)
        {
            // Deletes one ErfDetail row by EDId and logs it; errors are logged as "E" rather than
            // thrown.
            sc1 = new SqliteCommand(sql_con);
            sc1.CommandText = "DELETE FROM ErfDetail WHERE EDId=" + EDId.ToString();
            try
            {
                sc1.ExecuteNonQuery();
                Writelog(myRes.GetText(Resource.String.enetrydeleted), "L", EDId);
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc KillEntry: " + sLastError, "E", EDId, "KillEntry");
            }

        }

        public static void KillAktuelleErfassung()
        {
            // Discards the whole open ErfDetail list; open ErfProd rows are left for
            // ErfassteWECleeren.
            try
            {
                sc1 = new SqliteCommand(sql_con);
                string sqlkomm = "DELETE FROM ErfDetail " +
                    " WHERE EId Is Null "; 
                sc1.CommandText = sqlkomm;
                sc1.ExecuteNonQuery();
                string msg = myRes.GetText(Resource.String.tasktransactionis);
                Writelog(msg, "L");
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc KillEntry: " + sLastError, "E", 0, "KillAktuelleErfassung");
            }

        }



        public static void KillErfassung(int EId)
        {
            // EId -1 removes every transferred header with its rows; any other value removes just
            // that header. Rows are deleted first and the header last, because the -1 subqueries
            // select EIds from Erf and need those headers to still exist. The info text is read
            // while the header still exists.
            string sInfo = "";
            try
            {
                sc1 = new SqliteCommand(sql_con);
                string sqlkomm;
                lock (sql_con)
                {
                    if (EId != -1)
                    {
                        sInfo = ErfassungsInfo(EId);
                        sqlkomm = "DELETE FROM ErfDetail " +
                            " WHERE EId = " + EId.ToString();
                    }
                    else
                    {
                        sInfo = "alle übertragenen Erfassungen";
                        sqlkomm = "DELETE FROM ErfDetail " +
                            " WHERE EId IN (" +
                            "SELECT EId FROM Erf WHERE uebertragen=1)";
                    }
                    sc1.CommandText = sqlkomm;
                    sc1.ExecuteNonQuery();
                    if (EId != -1)
                    {
                        sInfo = ErfassungsInfo(EId);
                        sqlkomm = "DELETE FROM ErfProd " +
                            " WHERE EId = " + EId.ToString();
                    }
                    else
                    {
                        sInfo = "alle übertragenen Erfassungen";
                        sqlkomm = "DELETE FROM ErfProd " +
                            " WHERE EId IN (" +
                            "SELECT EId FROM Erf WHERE uebertragen=1)";
                    }
                    sc1.CommandText = sqlkomm;
                    sc1.ExecuteNonQuery();
                    if (EId != -1)
                        sqlkomm = "DELETE FROM Erf WHERE EId = " + EId.ToString();
                    else
                        sqlkomm = "DELETE FROM Erf WHERE uebertragen=1";
                    sc1.CommandText = sqlkomm;
                    sc1.ExecuteNonQuery();
                    string msg = myRes.GetText(Resource.String.Taskcorrectiondelete);
                    if (EId == -1)
                        msg = myRes.GetText(Resource.String.alltasksincetrdeleted);
                    Writelog(msg, "L", EId, sInfo);
                }
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc KillEntry: " + sLastError, "E", EId, "KillErfassung");
            }

        }


        public static void ContinueErfassung(int EId)
        {
            // Reopens a header for editing. A transferred header (Uebertragen not 0) is kept, and
            // copies of its rows are added to the open lists with new timestamps. An untransferred
            // header hands its rows back to the open lists and is deleted. Rows that were already
            // open end up mixed with the returned ones.
            string sInfo = ErfassungsInfo(EId);
            int j = 0;
            try
            {
                lock (sql_con)
                {
                    sc1 = new SqliteCommand(sql_con);
                    sc1.CommandText = "SELECT Uebertragen FROM Erf WHERE EId=" + EId.ToString();
                    object jo = sc1.ExecuteScalar();
                    // NULL counts as untransferred. With no matching header, ExecuteScalar returns
                    // null, Convert.ToInt32 gives 0, and the detach branch then changes nothing.
                    if (jo == System.DBNull.Value) jo = 0;
                    j = Convert.ToInt32(jo);
                    if (j != 0)
                    {
                        sc1.CommandText = "INSERT INTO ErfDetail (Art, SId, EkaId, MEKEH,MREZEH, AngelegtAm) " +
                            " SELECT[Art], [SId], [EkaId], [MEKEH], [MREZEH], datetime('now', 'localtime') " +
                            " FROM[ErfDetail] WHERE EId=" + EId.ToString();
                        sc1.ExecuteNonQuery();
                        sc1.CommandText = "INSERT INTO ErfProd(Art, Id, WEGDatum, IDCode, Bezeichnung, Lieferant, Barcode, AngelegtAm) " +
                         " SELECT[Art], [Id], [WEGDatum], [IDCode], [Bezeichnung], [Lieferant], [Barcode], datetime('now', 'localtime') " +
                         " FROM [ErfProd] WHERE EId=" + EId.ToString();
                        sc1.ExecuteNonQuery();
                    }
                    else
                    {
                        sc1.CommandText = "UPDATE ErfDetail SET EId=Null WHERE EId=" + EId.ToString();
                        sc1.ExecuteNonQuery();
                        sc1.CommandText = "UPDATE ErfProd SET EId=Null WHERE EId=" + EId.ToString();
                        sc1.ExecuteNonQuery();
                        sc1.CommandText = "DELETE FROM Erf WHERE EId=" + EId.ToString();
                        sc1.ExecuteNonQuery();
                    }
                }
                string msg = myRes.GetText(Resource.String.newregistration);
                if (j != 0)
                    msg += " (Copy)";
                Writelog(msg, "L", EId, sInfo);
                msg = myRes.GetText(Resource.String.Loaded) + " " + AnzahlErfassteAE().ToString() + " " + myRes.GetText(Resource.String.Articles);
                Writelog(msg, "L", EId, AnzahlErfassteAE().ToString() + " Artikel");
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc ContinueEntry: " + sLastError, "E", EId, "ContinueErfassung");
            }
        }

        public static bool TransferInAktPer(int EId)
        {
           
            // True only when both the PWaktPer setting and the header's AngelegtAm parse as dates
            // and the header is strictly later than the start of the period. An unparsable value
            // gives false. A missing header throws at ToString; that is logged and false is
            // returned.
            try
            {
                DateTime dperiode = new DateTime(2000, 01, 01);
                if (DateTime.TryParse(GetEinstellung("PWaktPer"), out dperiode))
                {
                    sc1 = new SqliteCommand(sql_con);
                    sc1.CommandText = "SELECT  AngelegtAm FROM Erf WHERE EId=" + EId.ToString();
                    string sres = sc1.ExecuteScalar().ToString();
                    DateTime derf = new DateTime(2000, 01, 01);
                    if (DateTime.TryParse(sres, out derf))
                    {
                        return (derf > dperiode);
                    }
                }
                    return false;
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc Transfer Again Entry: " + sLastError, "E", EId, "TransferErfassung");
                return false;
            }

        }

        public static void TransferAgainErfassung(int EId)
        {
            // Clears the transferred flag and time, so NichtUebertrageneErf lists the header again
            // and the next Stammdatenabgleich resends it; the previous description is logged.
            string sInfo = ErfassungsInfo(EId);
            try
            {
                lock (sql_con)
                {
                    sc1 = new SqliteCommand(sql_con);
                    sc1.CommandText = "UPDATE Erf SET Uebertragen=null, UebertragenAm=null WHERE EId=" + EId.ToString();
                    sc1.ExecuteNonQuery();
                }
                string msg = myRes.GetText(Resource.String.registrationtransferagain);
                Writelog(msg, "L", EId, sInfo);
            }
            catch (Exception e)
            {
                sLastError = e.Message;
                Writelog("Exc Transfer Again Entry: " + sLastError, "E", EId, "TransferErfassung");
            }
        }

        // prüft ob eine Zahl in einem String steckt
        public static bool IsNumeric(string input)
        {
            // double.TryParse uses the current culture, so thousands separators and the local
            // decimal separator are accepted.
            double test;
            return double.TryParse(input, out test);
        }

        public static float CK(string value)
        {
            // float.TryParse uses the current culture, and anything unparsable, including null,
            // gives 0. Under a culture with a decimal comma, "1,5" gives 1.5.
            float k;
            if (float.TryParse(value, out k))
                return k;
            return 0;
        }

        public static int CI(string value)
        {
            // Empty, null, decimal or out-of-range text gives 0, so "12.5" and "" both become 0.
            int i;
            if (int.TryParse(value, out i))
                return i;

            return 0;
        }

        // liefert true wenn Value nicht null, "" "false", "0"
        public static bool CJN(object Value)
        {
            // The test is trimmed and ignores case: null, DBNull, "", "false" and "0" give false,
            // while "true", "1", "yes" or " 7 " give true.
            if (Value == null)
                return false;
            if (Value == DBNull.Value)
                return false;
            if (Value.ToString().ToLower().Trim() == "")
                return false;
            if (Value.ToString().ToLower().Trim() == "false")
                return false;
            if (Value.ToString().ToLower().Trim() == "true")
                return true;
            if (Value.ToString().ToLower().Trim() != "0")     // alle Werte außer 0 sind true
                return true;
            return false;
        }

        // Text kürzen oder "" wenn null oder DBNull
        public static string CS(object Value, int LL = -1)
        {
            // An LL above 0 cuts the text to that length, so CS("WEG", 2) is "WE". LL of -1 or 0
            // keeps the whole text, and null or DBNull become "".
            if (Value == null)
                return "";
            if (Value == DBNull.Value)
                return "";
            if (LL > 0)
            {
                if (Value.ToString().Length > LL)
                    return Value.ToString().Substring(0, LL);
            }
            return Value.ToString();
        }

        public static string GetDRString(this SqliteDataReader dr, int index)
        {
            // DBNull becomes ""; every other value uses ToString.
            object val = dr.GetValue(index);
            if (val == DBNull.Value)
                return "";
            if (val == null)
                return null;
            return val.ToString();
        }

        public static int GetDRInt(this SqliteDataReader dr, int index)
        {
            // DBNull becomes 0. Other values go through Convert.ChangeType, so an integer outside
            // the int range throws OverflowException and a real number is rounded half to even,
            // 2.5 giving 2.
            object val = dr.GetValue(index);
            if (val == DBNull.Value)
                return 0;
            return (int)Convert.ChangeType(val, typeof(int));
        }

        public static float GetDRFloat(this SqliteDataReader dr, int index)
        {
            // DBNull becomes 0; a SQLite real arrives as double and is narrowed to float.
            object val = dr.GetValue(index);
            if (val == DBNull.Value)
                return 0;
            return (float)Convert.ChangeType(val, typeof(float));
        }


        public static string GetUIString(int id)
        {
            // Needs myRes to be set; a null text becomes "".
            return CS(myRes.GetText(id));
        }


        /// <summary>
        /// Decodes Base64 text and decrypts it with TripleDES in ECB mode with PKCS7 padding, using
        /// a key derived from the fixed string. With useHashing, its MD5 digest gives a 16-byte
        /// key. Otherwise its UTF-8 bytes are used directly and must already have a valid TripleDES
        /// key length, or assigning Key throws. Bad Base64 or bad padding also throws to the
        /// caller.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            //get the byte code of the string

            byte[] toEncryptArray = Convert.FromBase64String(cipherString);
            string key = "CRYPT_KEY_PLACEHOLDER";
            if (useHashing)
            {
                //if hashing was used get the hash code with regards to your key
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                //release any resource held by the MD5CryptoServiceProvider
                hashmd5.Clear();
            }
            else
            {
                //if hashing was not implemented get the byte code of the key
                keyArray = UTF8Encoding.UTF8.GetBytes(key);
            }

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            //set the secret key for the tripleDES algorithm
            tdes.Key = keyArray;
            //mode of operation. there are other 4 modes. 
            //We choose ECB(Electronic code Book)

            tdes.Mode = CipherMode.ECB;
            //padding mode(if any extra byte added)
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            //transform the specified region of bytes array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);
            //Release resources held by TripleDes Encryptor
            tdes.Clear();
            //return the Clear decrypted TEXT
            return UTF8Encoding.UTF8.GetString(resultArray);
        }




    }
}
