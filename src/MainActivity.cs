/*
 * Main screen of a scanning app. At startup it opens the local SQLite database through KostData,
 * logs record counts and shows a status row and a log list. Barcodes can come from the ZXing
 * camera scanner, from a ZebraScanner event on matching devices, or from keystrokes decoded in
 * OnKeyDown. All three end in BarcodeScanned, which dispatches by prefix or by the looked-up
 * barcode's Gruppe. Child screens report back through OnActivityResult, which can restore, back
 * up, reset or mail the database, and can reopen the camera for continuous scanning. Web-service
 * syncs run on Task threads and refresh the status buttons through StatusUpdate, sharing static
 * state such as the transfer lock held in KostData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using ZennoNor.KOST;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Mono.Data.Sqlite;
using ZXing.Mobile;
using Xamarin.Essentials;
using static ZennoNor.KOST.KostData;

namespace ZennoNor
{
    /// <summary>
    /// Listing ScreenSize, Orientation and Locale in ConfigurationChanges means rotating the device
    /// or changing the locale does not recreate the activity. The scanner, the dialog fields and
    /// the log list therefore survive those changes, and OnCreate runs again only on a real
    /// recreation.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Locale)]
    public class MainActivity : Android.App.Activity 
    {
        /// <summary>
        /// Kept from OnCreateOptionsMenu so that BarcodeScanned can change the visibility of the
        /// settings item after a settings barcode; it stays null until the menu has been created.
        /// </summary>
        IMenu myMainMenu;
        /// <summary>
        /// Set only when the manufacturer check in OnCreate matches. Its null state decides whether
        /// KostData.Tastaturscanner is enabled and whether the scanner restart menu item is shown.
        /// </summary>
        ZebraScanner MyZebrascanner;
        Toolbar myToolbar;
        Button btnStatus1;
        Button btnStatus2;
        Button btnStatus3;
        Button btnStatus4;
        Button btnKameraScan;
        ListView LogLV;
        ConnectivityManager CM;
        LogLVAdapter myLogLVAdapter;
        Intent IntentSave;
        /// <summary>
        /// Progress dialog shared by DownloadFile and DownloadProgressCallback; DownloadFile
        /// creates a new one for each download.
        /// </summary>
        Android.App.ProgressDialog Splash;
        /// <summary>
        /// Single field reused by most dialogs in this class, so each newly built dialog replaces
        /// the previous reference.
        /// </summary>
        Android.App.AlertDialog ad;

        /// <summary>
        /// True when the last barcode came from the camera. Together with KostData.iContinuousScan
        /// it decides whether the camera reopens after a scan has been handled; Zebra and keystroke
        /// scans clear it.
        /// </summary>
        bool bKameraScan;
        /// <summary>
        /// Set by the mail branch of OnActivityResult. OnResume then skips scanner initialisation
        /// once and clears the flag again.
        /// </summary>
        bool bIsMailDatabase;
        /// <summary>
        /// Cleared in OnCreate when camera permission is not granted; BtnKameraScan_Click checks it
        /// before opening the scanner.
        /// </summary>
        bool bKameraScanEnabled = true;
        /// <summary>
        /// Set false when any start-up count query returns -1. The labelled error texts are
        /// collected in sDataBaseErrors for the warning dialog at the end of OnCreate.
        /// </summary>
        bool bDataBaseIsOK = true;
        string sDataBaseErrors = "";
        /// <summary>
        /// Numeric package version code, appended to the start entry in the log.
        /// </summary>
        string sVersionCode = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Xamarin.Essentials must be initialised before the Permissions checks further down
            // and before Browser and FileSystem are used.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            AppCenter.Start("APPCENTER-APP-SECRET",
               typeof(Analytics), typeof(Crashes));

            // SQLite configuration runs only on a fresh start, not on recreation from saved state.
            // A failure is not shown at once; it is parked in KostData.Lasterror and logged after
            // the database opens.
            if (savedInstanceState == null)
            {
                try
                {
                    // Serialized mode lets SQLite be used from several threads, which this class
                    // does by running KostData calls inside Task threads.
                    SqliteConnection.SetConfig(SQLiteConfig.Serialized);
                }
                catch (Exception ex)
                {
                    KostData.Lasterror = "SqliteConnection.SetConfig " + ex.Message;
                }
            }

            SetContentView(Resource.Layout.activity_main);
            bKameraScanEnabled = true;

            myToolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetActionBar(myToolbar);

            // Messages raised through the KostData.Meldung delegate end up in InsertListenEintrag,
            // which marshals them onto the UI thread.
            KostData.Meldung = new KostData.MeldungsHandler(MainActivity_Meldung);
            // KostData resolves its localized texts through this Resources reference, which is why
            // every log text below is looked up with KostData.myRes.
            KostData.myRes = Resources;

            // ZXing needs the application instance before MobileBarcodeScanner can be used in
            // BtnKameraScan_Click.
            ZXing.Mobile.MobileBarcodeScanner.Initialize(this.Application);

            btnKameraScan = FindViewById<Android.Widget.Button>(Resource.Id.btnKameraScan);
            btnKameraScan.Click += BtnKameraScan_Click;

            btnStatus1 = this.FindViewById<Button>(Resource.Id.btnStatus1);
            btnStatus1.Click += BtnStatus1_Click;
            btnStatus2 = this.FindViewById<Button>(Resource.Id.btnStatus2);
            btnStatus2.Click += BtnStatus2_Click;
            btnStatus3 = this.FindViewById<Button>(Resource.Id.btnStatus3);
            btnStatus3.Click += BtnStatus3_Click;
            btnStatus4 = this.FindViewById<Button>(Resource.Id.btnStatus4);
            btnStatus4.Click += BtnStatus4_Click;

            sVersionCode = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0).VersionCode.ToString();

            Title = GetUIString(Resource.String.app_name) + " " + GetUIString(Resource.String.app_version);

            LogLV = FindViewById<ListView>(Resource.Id.lvLog);
            myLogLVAdapter = new LogLVAdapter(this);
            LogLV.Adapter = myLogLVAdapter;
            LogLV.ItemLongClick += LogLV_ItemLongClick;

            // A non-empty result names a missing permission. The dialog cannot be dismissed by
            // touching outside it, and its only button ends the process.
            var Rechte = RechteAufSpeicher();
            if (Rechte.Result != "" )
            {
                RunOnUiThread(() =>
                {
                    ad = new AlertDialog.Builder(this).Create();
                    ad.SetTitle(Resource.String.error);
                    ad.SetMessage(Rechte.Result + " : " + Resources.GetText(Resource.String.permission));
                    ad.SetButton(Resources.GetText(Resource.String.OK), (c, ev) =>
                    {
                        try
                        {
                            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                        }
                        catch (Exception ex)
                        {

                        }
                    });
                    ad.SetCanceledOnTouchOutside(false);
                    ad.Show();
                });
            }

            // Missing camera permission is not fatal; it only disables the camera button through
            // bKameraScanEnabled.
            var Rechte2 = RechteAufKamera();
            if (Rechte2.Result != "" ) bKameraScanEnabled = false;

            // The ConnectivityManager is kept for StatusUpdate and BtnStatus4_Click. isWifi is
            // true only when the active network is Wi-Fi, so mobile data or no network both count
            // as not Wi-Fi.
            CM = (ConnectivityManager)GetSystemService(Android.Content.Context.ConnectivityService);
            NetworkInfo activeConnection = CM.ActiveNetworkInfo;
            bool isWifi = false;
            if (activeConnection != null)
            {
               isWifi = activeConnection.Type == ConnectivityType.Wifi;
            }

            // Cleared before Init so that the check after the start-up counts can tell whether a
            // new database file was created during this start.
            KostData.CreateNewDatabase = false;
            // Lasterror is copied before Init can overwrite it, so a failure of SetConfig above
            // still reaches the log once the database is usable.
            string sError = KostData.Lasterror ;
            // Init has three outcomes here: Ok logs any earlier error, NotADatabase offers to
            // rebuild the file, and any other code shows a fatal dialog.
            SQLiteErrorCode iReturn = KostData.Init();
            if (iReturn == SQLiteErrorCode.Ok)
            {
                if (sError != "")
                {
                    KostData.Writelog(sError, "E", 0, "");
                }
            }
            else if (iReturn == SQLiteErrorCode.NotADatabase)
            {
                // Show does not block, so the rest of OnCreate runs before the user answers.
                // Choosing yes deletes the file and runs Init again; choosing no leaves the
                // database as it is.
                RunOnUiThread(() =>
                {
                    AlertDialog ad = new AlertDialog.Builder(this).Create();
                    ad.SetTitle("Keine gültige SQLite Datenbank");
                    ad.SetMessage("Soll die ZennoNor DB neu erzeugt werden?");
                    ad.SetButton(Resources.GetText(Resource.String.yes), (c, ev) =>
                    {
                        KostData.DeleteDatabase();
                        iReturn = KostData.Init();
                    });
                    ad.SetButton2(Resources.GetText(Resource.String.no), (c, ev) =>
                    {
                    });
                    ad.SetCanceledOnTouchOutside(false);
                    ad.Show();
                });
            }
            else
            {
                // The message combines the database name, the SQLiteErrorCode name and
                // KostData.Lasterror. OK ends the process, and touching outside the dialog cannot
                // close it.
                RunOnUiThread(() =>
                {
                    string sL = iReturn.ToString();
                    ad = new AlertDialog.Builder(this).Create();
                    ad.SetTitle(Resources.GetText(Resource.String.error));
                    ad.SetMessage(KostData.myRes.GetText(Resource.String.database) + " " + KostData.DatabaseName + " " + sL + "\n" + KostData.Lasterror);
                    ad.SetButton(Resources.GetText(Resource.String.OK), (c, ev) =>
                    {
                        try
                        {
                            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                        }
                        catch (Exception ex)
                        {

                        }
                    });
                    ad.SetCanceledOnTouchOutside(false);
                    ad.Show();
                });
            }

            // The value stored in the "Adresse0" setting is used as the AppCenter user id.
            AppCenter.SetUserId(KostData.GetEinstellung("Adresse0"));

            // The start entry and the three counts are written only on a fresh start. Each count
            // of -1 marks the database as faulty and appends a labelled Lasterror. Lines are
            // separated by newlines after the first: if both Kostenstellen and Barcodes fail, the
            // text becomes "Kostenstellen:<error>\nBarcodes:<error>".
            if (savedInstanceState == null)
            {
                int i = 0;
                KostData.Writelog(KostData.myRes.GetText(Resource.String.logSTART) + " " + KostData.myRes.GetText(Resource.String.app_version) + " (" + sVersionCode + ")", "L", 0);

                i = KostData.AnzahlKostenstellen;
                if (i == -1)
                {
                    bDataBaseIsOK = false;
                    sDataBaseErrors = sDataBaseErrors + "Kostenstellen:" + KostData.Lasterror;
                }
                KostData.Writelog(i.ToString() + " " + KostData.myRes.GetText(Resource.String.logLOCALSTOCK), "L", 0);

                i = KostData.AnzahlBarcodes;
                if (i == -1)
                {
                    bDataBaseIsOK = false;
                    if (sDataBaseErrors.Length > 0)
                    {
                        sDataBaseErrors = sDataBaseErrors + "\n";
                    }
                    sDataBaseErrors = sDataBaseErrors + "Barcodes:" + KostData.Lasterror;
                }
                KostData.Writelog(i.ToString() + " " + KostData.myRes.GetText(Resource.String.logBARCODES), "L", 0);

                i = KostData.AnzahlEkaOB;
                if (i == -1)
                {
                    bDataBaseIsOK = false;
                    if (sDataBaseErrors.Length > 0)
                    {
                        sDataBaseErrors = sDataBaseErrors + "\n";
                    }
                    sDataBaseErrors = sDataBaseErrors + "Artikel ohne BC:" + KostData.Lasterror;
                }
                KostData.Writelog(i.ToString() + " " + KostData.myRes.GetText(Resource.String.logNOBARCODE), "L", 0);
            }

            if (KostData.CreateNewDatabase)
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.logNEWDB), "L", 0, KostData.DatabaseName);
            }

            // This entry and the hints below go straight into the list through
            // InsertListenEintrag, not through KostData.Writelog.
            int iAnzNW = KostData.AnzahlNichtUebertrageneErf();
            if (iAnzNW > 0)
            {
                InsertListenEintrag("L", iAnzNW.ToString() + " " + KostData.myRes.GetText(Resource.String.logUNBOOKED), 0);
            }

            if (isWifi)
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logWLAN), 0, "");
            }

            // An empty sWSUser means no web-service user is set, and the same check guards the
            // sync menu items later.
            if (KostData.sWSUser == "")
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.hintNOSTD), 0, "");
            }
            else
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.hintONLINE) + KostData.sWSUser, 0, "");
            }
            
            // zebra scanner?
            string sManufacturer = Android.OS.Build.Manufacturer;
            // Scanner selection. When Build.Manufacturer contains either vendor string, a
            // ZebraScanner is created and its Status and ScanEvent are wired up, and keystroke
            // decoding in OnKeyDown is switched off. Otherwise OnKeyDown decodes keystrokes. An
            // existing scanner instance is restarted instead of being rebuilt.
            if (MyZebrascanner == null)
            {
                // The single | evaluates both Contains calls; either match selects the hardware
                // scanner path.
                if ((sManufacturer.Contains("Zebra Technologies")) | (sManufacturer.Contains("Motorola Solutions")))
                {
                    InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logZEBRASCANNER), 0, "");
                    MyZebrascanner = new ZebraScanner();
                    MyZebrascanner.Status += ZebraScannerStatus;
                    MyZebrascanner.ScanEvent += ZebraScanEvent;
                    KostData.Tastaturscanner = false;
                }
                else
                {
                    KostData.Tastaturscanner = true;
                }
            }
            else
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logZEBRASCAN), 0, "");
                MyZebrascanner.ScannerNeuStart();
            }

            if (KostData.iIgnoreCertifikateErrors != 0)
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback += (o, certificate, chain, errors) =>
                {
                    return true;
                };
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logIGNORECERT), 0, "");
            }

            // The log records whether AutoIncrement is on, which decides in BarcodeScanned whether
            // a scan is booked with quantity 1 or opens InputAE.
            if (KostData.AutoIncrement)
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logINCON), 0, "");
            }
            else
            {
                InsertListenEintrag("L", KostData.myRes.GetText(Resource.String.logINCOFF), 0, "");
            }

            // A large or extra-large screen layout is reported as a tablet in the log.
            if (isPad(this))
            {
                InsertListenEintrag("L", "Tablet erkannt", 0, "");
            }

            // Shown only when a start-up count failed. The first button mails the database with
            // the collected errors, closes the connection, deletes the file and finishes the
            // activity; any exception is shown as a toast. The second button just dismisses the
            // dialog.
            if (!bDataBaseIsOK)
            {
                ad = new AlertDialog.Builder(this).Create();
                ad.SetTitle(Resources.GetText(Resource.String.warning));
                ad.SetMessage(KostData.myRes.GetText(Resource.String.databaseERROR) + sDataBaseErrors);
                ad.SetButton(Resources.GetText(Resource.String.logCLEANDB), (c, ev) =>
                {
                    try
                    {
                        Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logSENDLOGS), ToastLength.Short).Show();
                        KostData.MailDatabase(sDataBaseErrors);
                        KostData.sql_con.Close();
                        KostData.DeleteDatabase();
                        Finish();
                    }
                     catch (Exception ex)
                    {
                        Android.Widget.Toast.MakeText(this, "Fehler:" + ex.Message, ToastLength.Short).Show();
                    }
                });

                ad.SetButton2(Resources.GetText(Resource.String.logINTERN), (c, ev) =>
                {
                });
                ad.SetCanceledOnTouchOutside(true);
                ad.Show();
            }
        }
        
        /// <summary>
        /// Handles results from Settings2 and InputAE, both started with request code 0. Only
        /// Result.Ok is processed. Each extra is checked independently in the order restore,
        /// backup, reset, mail and InputOK; reset and mail end the process before any later check
        /// runs.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok)
            {
                 if (data.GetStringExtra("restore") == "restore")
                {
                    // The connection is closed before the file is replaced. When the chosen source
                    // file exists, the current database is deleted and the source is copied to
                    // kost.db3 in documentsfolder. Init reopens the database either way, so a
                    // missing source leaves the old data and logs "DB nicht gefunden".
                    KostData.sql_con.Close();
                    string sRestoredb = KostData.CS(data.GetStringExtra("db"));
                    string sMeldung = "DB nicht gefunden";
                    string sDBName = System.IO.Path.Combine(KostData.documentsfolder, "kost.db3");
                    if (System.IO.File.Exists(sRestoredb) == true)
                    {
                        KostData.DeleteDatabase();
                        System.IO.File.Copy(sRestoredb, sDBName);
                        sMeldung = "DB " + sRestoredb + " wiederhergestellt.";
                    }
                    SQLiteErrorCode iReturn = KostData.Init();
                    if(iReturn != SQLiteErrorCode.Ok)
                    {
                        Android.Widget.Toast.MakeText(this, "Fehler:" + KostData.Lasterror, ToastLength.Short).Show();
                    }
                    else
                    {
                        KostData.Writelog(sMeldung, "L", 0, "");
                    }
                }

                if (data.GetStringExtra("backup") == "backup")
                {
                    // The backup goes into the Download folder of external storage and is skipped
                    // with a toast when that folder is missing. The file name encodes a two-digit
                    // year, month, day, hour and minute. Because overwrite is true, two backups
                    // made within the same minute share a name and the later one replaces the
                    // earlier.
                    string sExternalStorageDirectory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                    string sDownloadDirectory = Path.Combine(sExternalStorageDirectory, "Download");
                    string sMeldung = "Backup";
                    if (Directory.Exists(sDownloadDirectory) != true)
                    {
                        Android.Widget.Toast.MakeText(this, "Fehler: Kein Zugriff auf " + sDownloadDirectory, ToastLength.Short).Show();
                    }
                    else
                    {
                        string sDBName = Path.Combine(sDownloadDirectory, "AE-Backup-" + DateTime.Now.ToString("yyMMdd-HHmm") + ".db3");
                        sMeldung = "Backup nach " + sDBName;
                        // The connection is closed for the copy and reopened afterwards even when
                        // the copy fails; the failure text then becomes the log message.
                        KostData.sql_con.Close();
                        try
                        {
                            File.Copy(KostData.DatabaseName, sDBName, true);
                        }
                        catch (Exception e)
                        {
                            sMeldung = "Backupfehler: " + e?.Message;
                        }

                        SQLiteErrorCode iReturn = KostData.Init();
                        if (iReturn != SQLiteErrorCode.Ok)
                        {
                            Android.Widget.Toast.MakeText(this, "Fehler:" + KostData.Lasterror, ToastLength.Short).Show();
                        }
                        else
                        {
                            KostData.Writelog(sMeldung, "L", 0, "");
                        }
                    }
                }

                // Reset deletes the database and ends the process without returning to the UI, so
                // the next start builds the database anew through Init.
                if (data.GetStringExtra("reset") == "reset")
                {
                    KostData.sql_con.Close();
                    KostData.DeleteDatabase();
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                }

                // The database is mailed together with the user's message from the settings
                // screen. bIsMailDatabase is set, then the process is ended.
                if (data.GetStringExtra("mail") == "mail")
                {
                    string sMailMessage = KostData.CS(data.GetStringExtra("mailmessage"));
                    Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logSENDLOGS), ToastLength.Short).Show();
                    KostData.MailDatabaseMailKit("MailDatabaseMailKit:Gesendet über Einstellungen\nNachricht:"+ sMailMessage); // MailKit
                    bIsMailDatabase = true;
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                }

                // InputOK comes back from InputAE. When KostData.CI of it is above zero,
                // continuous scanning is on and the last scan came from the camera, the camera
                // opens again for the next item.
                var sInputOK = data.GetStringExtra("InputOK");

                if (KostData.CI(sInputOK) > 0 && KostData.iContinuousScan != 0 && bKameraScan == true)
                {
                    BtnKameraScan_Click(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Called after OnCreate and each time the activity returns to the front. The Zebra scanner
        /// is re-initialised and started unless the mail flag is set. IsMainActiv is set so that
        /// ZebraScanEvent accepts scans, and StatusUpdate picks up counts changed by other screens.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (MyZebrascanner != null && !bIsMailDatabase)
            {
                MyZebrascanner.InitScanner();
                MyZebrascanner.StarteScanner();
            }
            bIsMailDatabase = false;
            KostData.IsMainActiv = true;
            StatusUpdate();
        }

        /// <summary>
        /// Stops the hardware scanner and clears IsMainActiv, so ZebraScanEvent ignores scans while
        /// another screen is in front.
        /// </summary>
        protected override void OnPause()
        {
            if (MyZebrascanner != null)
            {
                MyZebrascanner.StoppeScanner();
            }
            KostData.IsMainActiv = false;
 
            base.OnPause();
        }

        /// <summary>
        /// The handlers are detached before DeInitScanner so that the scanner does not call back
        /// into this destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            KostData.IsMainActiv = false;
            if (MyZebrascanner != null)
            {
                MyZebrascanner.Status -= ZebraScannerStatus;
                MyZebrascanner.ScanEvent -= ZebraScanEvent;
                MyZebrascanner.DeInitScanner();
            }
            base.OnDestroy();
        }

        protected override void OnRestart()
        {
            if (MyZebrascanner != null)
            {
                MyZebrascanner.ScannerNeuStart();
            }
            base.OnRestart();
        }

        /// <summary>
        /// The AutoIncrement check mark comes from the static KostData flag. The scanner restart
        /// item is hidden when no ZebraScanner exists, and the settings item is hidden while
        /// iAnzeigeEinstellungen is 0; BarcodeScanned can change that later.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            this.MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            myMainMenu = menu;
            myMainMenu.FindItem(Resource.Id.mm_AutoIncrement).SetChecked(AutoIncrement);
            if (MyZebrascanner == null)
            {
                myMainMenu.FindItem(Resource.Id.mm_ZebraScannerNeuStart).SetVisible(false);
            }
            if (KostData.iAnzeigeEinstellungen == 0)
            {
                myMainMenu.FindItem(Resource.Id.mm_Settings).SetVisible(false);
            }
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.mm_Artikelliste:
                    {
                        Intent intentA = new Intent(this, typeof(BarcodeListe));
                        this.StartActivity(intentA);
                        return true;
                    }

                // AktuellePFL holds the last group barcode, split on '|', with its title in the
                // third field; "PFL|x|Title" gives "Title". If batch entries are open and a group
                // is set, they are booked under it as type 4 without awaiting. With no AE entries
                // the item returns, showing a toast only when nothing was auto-booked. Otherwise
                // SaveAE opens.
                case Resource.Id.mm_Continue:
                    {
                        bool bCreateNewAE = true;
                        string sA = KostData.CS(KostData.GetEinstellung("AktuellePFL"));
                        string[] tmpA = sA.Split('|');
                        string sATitel = "";
                        if (tmpA.Length > 2)
                        {
                            sATitel = tmpA[2];
                        }
                        if ((KostData.AnzahlErfassteWEC() > 0) & (sA != ""))
                        {
                            bCreateNewAE = false;
                            KostData.Writelog(KostData.myRes.GetText(Resource.String.logGROUP) + " " + KostData.myRes.GetText(Resource.String.logGROUPAUTOBOOK) , "L", 0, sA);
                            Task<int> TaskA = KostData.BucheErfassung(4, sA, sATitel,DateTime.Now); // iTyp,sTaskBarcode
                        }

                        int iAnzAE = KostData.AnzahlErfassteAE();
                        if (iAnzAE == 0)
                        {
                            if (bCreateNewAE == true)
                            {
                                Toast.MakeText(this, KostData.myRes.GetText(Resource.String.logNOBOOKED), ToastLength.Short).Show();
                            }
                            return true;
                        }
                        IntentSave = new Intent(this, typeof(SaveAE));
                        this.StartActivity(IntentSave);
                        return true;
                    }
                // The master-data sync needs both the web-service URL and the user; the task is
                // started and not awaited, so the menu returns at once.
                case Resource.Id.mm_STDAbgleich:
                    {
                        if ((KostData.sWSURL == "") || (KostData.sWSUser == ""))
                        {
                            Android.Widget.Toast.MakeText(this,Resource.String.hintNOSTD, ToastLength.Short).Show();
                            return true;
                        }
                        Task<bool> taskB = STDAbgleichAsync();
                        return true;
                    }

                // Besides URL and user, UebertragungLaeuftGerade is checked, and ErfBuchen holds
                // it while it runs, so a second booking run is refused with a log entry.
                case Resource.Id.mm_CloudBooking:
                    {
                        if ((KostData.sWSURL == "") || (KostData.sWSUser == ""))
                        {
                            Android.Widget.Toast.MakeText(this, Resource.String.hintNOSTD, ToastLength.Short).Show();
                            return true;
                        }
                        if (KostData.UebertragungLaeuftGerade == true)
                        {
                            MainActivity_Meldung("L", KostData.myRes.GetText(Resource.String.logLOCKED), 0, "");
                            return true;
                        }
                        Task<bool> TaskC = BucheNichtGebuchteAsync();

                        return true;
                    }
                case Resource.Id.mm_ShowLog:
                    {
                        Android.Content.Intent intentA = new Android.Content.Intent(this, typeof(Verlauf));
                        intentA.PutExtra("VoS", 0);
                        intentA.PutExtra("Info", KostData.myRes.GetText(Resource.String.logLOG));
                        this.StartActivity(intentA);
                        return true;
                    }
                case Resource.Id.mm_Booking:
                    {
                        Android.Content.Intent intentA = new Android.Content.Intent(this, typeof(Erfassungen));
                        this.StartActivity(intentA);
                        return true;
                    }
                // Toggles the check mark and stores it as "1" or "0" in ScannerAutoIncrement. The
                // static flag is updated as well, so the next scan in BarcodeScanned uses the new
                // mode immediately.
                case (Resource.Id.mm_AutoIncrement):
                    {
                        item.SetChecked(!item.IsChecked);
                        string sAutoIncrement = "0";
                        if (item.IsChecked)
                        {
                            sAutoIncrement = "1";
                        }
                        KostData.SetEinstellung("ScannerAutoIncrement", sAutoIncrement);
                        KostData.AutoIncrement = item.IsChecked;
                        if (item.IsChecked)
                        {
                            MainActivity_Meldung("L", KostData.myRes.GetText(Resource.String.logINCON), 0);
                        }
                        else
                        {
                            MainActivity_Meldung("L", KostData.myRes.GetText(Resource.String.logINCOFF), 0);
                        }
                        return true;
                    }
                // Settings2 is started for a result so that its restore, backup, reset and mail
                // choices come back through OnActivityResult.
                case Resource.Id.mm_Settings:
                    {
                        {
                            Android.Content.Intent intent = new Android.Content.Intent(this, typeof(Settings2));
                            StartActivityForResult(intent, 0);
                        }
                        return true;
                    }
                // The stored log is cleared first, then the adapter is refilled with an empty
                // filter so the list reflects the cleared log.
                case Resource.Id.mm_LoeschLog:
                    {
                        Toast.MakeText(this, KostData.myRes.GetText(Resource.String.hintLOGDEL), ToastLength.Short).Show();
                        KostData.KillLog();
                        myLogLVAdapter.FillListe("");
                        return true;
                    }

                case Resource.Id.mm_ZebraScannerNeuStart:
                    {
                        if (MyZebrascanner != null)
                        {
                            MyZebrascanner.ScannerNeuStart();
                        }
                        return true;
                    }
                // The menu uses the browser variant of the update check, which opens the download
                // link externally instead of installing the package itself.
                case Resource.Id.mm_Update:
                    {
                            CheckUpdateBrowser();
                        return true;
                    }
                // Returning false lets the base class handle any menu item not listed here.
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Decodes a barcode typed as keystrokes, using state shared in KostData. giBarcodeState
        /// counts matched prefix characters from gcBarcodeChar; once it exceeds giBarcodeStateMax,
        /// digits collect in gsScancode and end characters from gcBarcodeEndChar advance
        /// giBarcodeEndstate. When giBarcodeStateMax is 1, the first two keys must match the
        /// prefix; body digits follow until giBarcodeEndstate passes giBarcodeEndstateMax. Then the
        /// code goes to BarcodeScanned.
        /// </summary>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Keys without a character, such as modifier keys, give 0 and return without reaching
            // the base handler.
            char c = Convert.ToChar(e.UnicodeChar);

            if (c == 0)
            {
                return false;
            }

            if (KostData.Tastaturscanner)
            {
                if (KostData.giBarcodeState > KostData.giBarcodeStateMax)
                {
                    if (c == KostData.gcBarcodeEndChar[KostData.giBarcodeEndstate])
                    {
                        KostData.giBarcodeEndstate = KostData.giBarcodeEndstate + 1;
                        if (KostData.giBarcodeEndstate > KostData.giBarcodeEndstateMax)
                        {
                            // The whole state machine is reset before dispatch, so the next
                            // keystroke starts a fresh prefix match.
                            KostData.gbIgnoreKeys = false;
                            KostData.giBarcodeState = 0;
                            KostData.giBarcodeEndstate = 0;
                            bKameraScan = false;
                            BarcodeScanned(KostData.gsScancode);
                            KostData.gsScancode = "";
                            return false;
                        }
                    }
                    else
                    {
                        // Inside the body only digits are kept; other characters that are not the
                        // expected end character are dropped.
                        if (Char.IsNumber(c))
                        {
                            KostData.gsScancode = KostData.gsScancode + c;
                        }
                        return false;
                    }
                }
                else
                {
                    if (c == KostData.gcBarcodeChar[KostData.giBarcodeState])
                    {
                        KostData.gbIgnoreKeys = true;
                        KostData.giBarcodeState = KostData.giBarcodeState + 1;
                        return false;
                    }
                    else
                    {
                        // A key that breaks the prefix resets all decoding state and is passed to
                        // the base handler, so normal typing still works. Prefix characters
                        // matched before the break have already been swallowed.
                        KostData.gbIgnoreKeys = false;
                        KostData.giBarcodeState = 0;
                        KostData.giBarcodeEndstate = 0;
                        KostData.gsScancode = "";
                        return base.OnKeyDown(keyCode, e);
                    }
                }
                return false;
            }
            else
            {
                return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// Log rows are parsed as '|'-separated text: kind, id, text. Rows with fewer than three
        /// parts only show a toast with the raw text. For kind "C" the batch entry can be deleted
        /// after confirmation. Kind "S" opens the barcode list or the entry editor, and "L", "W"
        /// and "E" show their text as a toast.
        /// </summary>
        private void LogLV_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            string sData = LogLV.GetItemAtPosition(e.Position).ToString();
            long Id = LogLV.GetItemIdAtPosition(e.Position);
            string[] tmp = sData.Split('|');
            if (tmp.Length > 2)
            {
                switch (tmp[0])
                {
                    case ("L"):
                        Toast.MakeText(this, "Log: " + tmp[2], ToastLength.Short).Show();
                        break;
                    case ("C"): // charge/seriennummer
                        RunOnUiThread(() =>
                        {
                            int iEPId = KostData.CI(tmp[1]);
                            ad = new AlertDialog.Builder(this).Create();
                            ad.SetTitle(Resources.GetText(Resource.String.batchDELTITLE));
                            ad.SetMessage(KostData.ErfassungsInfoWEC(iEPId) + "\n" + Resources.GetText(Resource.String.batchDELMSG));
                            ad.SetButton(Resources.GetText(Resource.String.batchDELYES), (c, ev) =>
                            {
                                KostData.KillChargenEntry(iEPId);
                                myLogLVAdapter.NotifyDataSetChanged();
                            });
                            ad.SetButton2(Resources.GetText(Resource.String.batchDELNO), (c, ev) =>
                            {
                            });
                            ad.SetCanceledOnTouchOutside(true);
                            ad.Show();
                        });
                        break;
                    // An "S" row with id 0 is a scan that was not found. If the barcode now
                    // exists, only a toast is shown; otherwise BarcodeListe opens with BCunbekannt
                    // so the code can be added. A non-zero id is a saved entry, opened in EditAE,
                    // or reported as deleted when GetInput returns null.
                    case ("S"):
                        int iId = KostData.CI(tmp[1]);
                        if (iId == 0) { 
                           if (tmp[2].Length > 0)
                            {
                                clsBarcode myBarcode = KostData.GetBarcode(tmp[2]);
                                if (myBarcode != null)
                                {
                                    Toast.MakeText(this, Resources.GetText(Resource.String.logMESSAGE) + myBarcode.Bezeichnung + Resources.GetText(Resource.String.logDELETED), ToastLength.Short).Show();
                                    myBarcode = null;
                                }
                                 else
                                {
                                    Android.Content.Intent intent = new Android.Content.Intent(this, typeof(BarcodeListe));
                                    intent.PutExtra("BCunbekannt", tmp[2]);
                                    this.StartActivity(intent);
                                }
                            }
                        }
                        else 
                        {
                            clsBarcode myInput = KostData.GetInput(iId);
                            if (myInput == null)
                            {
                                Toast.MakeText(this, Resources.GetText(Resource.String.logVOUCHER) + tmp[1] + Resources.GetText(Resource.String.logVOUCHERDELETED), ToastLength.Short).Show();
                            }
                            else
                            {
                                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(EditAE));
                                intent.PutExtra("EDId", KostData.CI(tmp[1]));
                                this.StartActivity(intent);
                                RunOnUiThread(() =>
                                {
                                    myLogLVAdapter.NotifyDataSetChanged();
                                });
                            }
                        }

                        break;

                    case ("W"): // web
                        Toast.MakeText(this, "Web: " + tmp[2], ToastLength.Short).Show();
                        break;

                    case ("E"): // error
                        Toast.MakeText(this, "Error: " + tmp[2], ToastLength.Short).Show();

                        break;

                }
            }
            else
            {
                Toast.MakeText(this, "LongClick:" + sData, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// May be called from background threads, as through KostData.Meldung, so the adapter
        /// change is posted to the UI thread. SetSelection(0) then scrolls the list to its first
        /// row.
        /// </summary>
        private void InsertListenEintrag(string Art,string Text, int Id = 0, string Text2 = "")
        {
            RunOnUiThread(() =>
            {
                myLogLVAdapter.AddListenEintrag(Art, Text, Id, Text2);
                LogLV.SetSelection(0);
            });
        }
        /// <summary>
        /// Opens the ZXing camera scanner when permission allows, with AutoRotate off. A null
        /// result, such as a cancelled scan, clears bKameraScan, which stops the continuous-scan
        /// loop in BarcodeScanned and OnActivityResult.
        /// </summary>
        private async void BtnKameraScan_Click(object sender, EventArgs e)
        {
            if (!bKameraScanEnabled)
            {
                Android.Widget.Toast.MakeText(this, KostData.myRes.GetText(Resource.String.logCAMFAIL), ToastLength.Short).Show();
                return;
            }
            var scanPage = new ZXing.Mobile.MobileBarcodeScanner();

            var options = new ZXing.Mobile.MobileBarcodeScanningOptions();
            options.AutoRotate = false;

            var resultCam = await scanPage.Scan(options);
            if (resultCam != null)
            {
                bKameraScan = true;
                BarcodeScanned(resultCam.Text);
            }
            else
            {
                bKameraScan = false;
            }
        }

        /// <summary>
        /// Dispatches a scanned string. "KOST|" carries settings, "PFL|" or "VFL|" a group list,
        /// and "WEC|" a batch entry; anything else is looked up as a barcode. Unknown barcodes are
        /// logged, Gruppe 2 books open entries, and other groups are recorded with quantity 1 or
        /// opened in InputAE depending on AutoIncrement. Every path returns 0.
        /// </summary>
        private int BarcodeScanned(string sBarcode)
        {

            if (sBarcode.StartsWith("KOST|"))
            {
                // The settings barcode is applied first, then the settings menu item is shown or
                // hidden to match iAnzeigeEinstellungen. The user sync is started without
                // awaiting.
                KostData.SetEinstellungMitScan(sBarcode);

                if (KostData.iAnzeigeEinstellungen == 0)
                {
                    myMainMenu.FindItem(Resource.Id.mm_Settings).SetVisible(false);
                }
                else
                {
                    myMainMenu.FindItem(Resource.Id.mm_Settings).SetVisible(true);
                }

                Task<bool> taskA = UserKostenstellenAbgleichAsync();

                return 0;
            }

            // With no open entries and no current group, the scan simply becomes the current
            // group. Scanning the current group again books any open entries under it. A different
            // group asks the user to choose: add the scan as an entry, book the open entries under
            // the new list (offered only when some are open), or clear the entries and make it
            // current.
            if (sBarcode.StartsWith("PFL|") | sBarcode.StartsWith("VFL|")) // = Pfandliste
            {
                string[] tmp = sBarcode.Split('|');
                string sTitel = "";
                if (tmp.Length > 2)
                {
                    sTitel = tmp[2];
                }
                string sAktuellePFL = KostData.CS(KostData.GetEinstellung("AktuellePFL"));
                int iAnzE = KostData.AnzahlErfassteWEC();
                if (iAnzE > 0 || sAktuellePFL != "")
                {
                    if (sBarcode == sAktuellePFL) {
                        if (iAnzE > 0)
                        {
                            Task<int> TaskA = KostData.BucheErfassung(4, sBarcode, sTitel, DateTime.Now); // iTyp ,sTaskBarcode
                        }
                    }
                    else { 
                        RunOnUiThread(() =>
                    {
                        ad = new AlertDialog.Builder(this).Create();                        ad.SetTitle(KostData.myRes.GetText(Resource.String.logGROUP) + " " + sTitel);
                        ad.SetButton(KostData.myRes.GetText(Resource.String.logADDGROUP), (c, ev) =>
                         {
                             int iEPid = KostData.WECErfassen(sBarcode);
                             KostData.Writelog(KostData.myRes.GetText(Resource.String.logBATCH) + " " + sTitel + " " + KostData.myRes.GetText(Resource.String.logADDED), "C", iEPid, sBarcode);
                         });
                        if (iAnzE > 0)
                        {
                            ad.SetMessage(KostData.myRes.GetText(Resource.String.logGROUPOPEN) + " " + iAnzE.ToString() + " " + KostData.myRes.GetText(Resource.String.logGROUPBOOKED));
                            ad.SetButton2(KostData.myRes.GetText(Resource.String.logAUTOBOOK), (c, ev) =>
                            {
                               Task<int> TaskA = KostData.BucheErfassung(4, sBarcode, sTitel, DateTime.Now); // iTyp ,sTaskBarcode
                            });
                        }
                        ad.SetButton3(KostData.myRes.GetText(Resource.String.logNEWGROUP), (c, ev) =>
                         {
                             KostData.ErfassteWECleeren();
                             KostData.SetEinstellung("AktuellePFL", sBarcode);
                             KostData.Writelog(KostData.myRes.GetText(Resource.String.logBATCH) + " " + sTitel + " " + KostData.myRes.GetText(Resource.String.logADDED), "C-Neu", 0,sBarcode);
                         });
                        ad.SetCanceledOnTouchOutside(true);
                        ad.Show();
                    });
                    }
                }
                else
                {
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logGROUP) + " : " + sBarcode, "L", 0,  sBarcode);
                    KostData.SetEinstellung("AktuellePFL", sBarcode);
                }
                return 0;
            }

            // Batch barcodes need more than five '|' fields for the details: "WEC|a|b|c|d|e" has
            // six, giving article "d" and the "vom" part from "b". With iChargeSofortUebernehmen
            // equal to 1 the entry is recorded at once; otherwise a dialog asks first. Shorter
            // codes show "unbekannt." as the article and "Ugültig." as the message.
            if (sBarcode.StartsWith("WEC|"))
            {
                string[] tmp = sBarcode.Split('|');
                if (KostData.iChargeSofortUebernehmen == 1)
                {
                    string sArtikel = "unbekannt.";
                    if (tmp.Length > 5)
                    {
                        sArtikel = tmp[4];
                    }
                    int iEPId = KostData.WECErfassen(sBarcode);
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logBATCH) + " " + sArtikel + " " + KostData.myRes.GetText(Resource.String.logADDED), "C", iEPId,sBarcode);
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        ad = new AlertDialog.Builder(this).Create();
                        ad.SetTitle(KostData.myRes.GetText(Resource.String.logGROUP));
                        string sWECtext = "Ugültig.";
                        string sArtikel = "unbekannt.";
                        if (tmp.Length > 5)
                        {
                            sWECtext = tmp[4] + "\n" + tmp[5] + "\nvom " + tmp[2];
                            sArtikel = tmp[4];
                        }
                        ad.SetMessage(sWECtext);
                        ad.SetButton(Resources.GetText(Resource.String.batchYES), (c, ev) =>
                        {

                            int iEPId = KostData.WECErfassen(sBarcode);
                            KostData.Writelog(KostData.myRes.GetText(Resource.String.logBATCH) + " " + sArtikel + " " + KostData.myRes.GetText(Resource.String.logADDED), "C", iEPId,sBarcode);
                        });
                        ad.SetButton2(Resources.GetText(Resource.String.batchNO), (c, ev) =>
                        {
                        });
                        ad.SetCanceledOnTouchOutside(true);
                        ad.Show();
                    });
                }
                return 0;
            }
            // An unknown barcode is logged as an "S" row with id 0 and the code as the extra text,
            // which LogLV_ItemLongClick later turns into an offer to add it.
            clsBarcode myBarcode = KostData.GetBarcode(sBarcode);
            if (myBarcode == null)
            {
                KostData.Writelog(sBarcode + " " + KostData.myRes.GetText(Resource.String.logNOTFOUND), "S", 0, sBarcode);
                return 0;
            }

            // For a Kostenstelle barcode the code in AltBez is the booking target, and nothing is
            // booked without captured AE entries. The booking type comes from iKstBuchArt; only
            // type 2 also passes the SLWBKST setting.
            if (myBarcode.Gruppe == 2) // = Kostenstelle
            {
                string sKST = myBarcode.AltBez;
                if (KostData.AnzahlErfassteAE() == 0)
                {
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logNOBOOKED), "L", 0, sKST);
                    return 0;
                }
                string sSlWBKSt = "";
                if (iKstBuchArt == 2)
                {
                    sSlWBKSt = KostData.GetEinstellung("SLWBKST");
                }
                Task<int> taskA = KostData.BucheErfassung(iKstBuchArt, sKST, "", DateTime.Now, sSlWBKSt);

                return 0;
            }
 
            // With AutoIncrement on, quantity 1 is set on MengeEKEH for Gruppe 0 or MengeREZEH for
            // Gruppe 1 and the entry is saved directly; the camera reopens in continuous mode.
            // With it off, InputAE opens for a result whose InputOK value drives the
            // continuous-scan check in OnActivityResult.
            if (AutoIncrement)
            {
                if (myBarcode.Gruppe == 0)
                {
                    myBarcode.MengeEKEH = 1;
                }
                if (myBarcode.Gruppe == 1)
                {
                    myBarcode.MengeREZEH = 1;
                }
                KostData.NeueEingabe(myBarcode, null);
                StatusUpdate();
                if (KostData.iContinuousScan != 0 && bKameraScan == true)
                {
                    BtnKameraScan_Click(this, new EventArgs());
                }

            }
            else 
            { 
                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(InputAE));
                intent.PutExtra("Id", (int)myBarcode.SId);
                intent.PutExtra("Scanstring", myBarcode.Barcode);
                StartActivityForResult(intent, 0);
            }

            return 0;
        }

        /// <summary>
        /// Target of the KostData.Meldung delegate; it forwards to InsertListenEintrag and so is
        /// safe to call from any thread.
        /// </summary>
        void MainActivity_Meldung(string Art, string sMeldung, int Id, string Text2 = "")
        {
            InsertListenEintrag(Art, sMeldung, Id, Text2);
        }

        /// <summary>
        /// Masks the screen layout down to its size bits and compares against SizeLarge, so both
        /// large and extra-large screens count as tablets.
        /// </summary>
        public static bool isPad(Android.Content.Context context)
        {
            return (((int)context.Resources.Configuration.ScreenLayout) &
                    (int)ScreenLayout.SizeMask) >= (int)ScreenLayout.SizeLarge;
        }

        /// <summary>
        /// Runs Stammdatenabgleich on a thread-pool thread and awaits it. The log receives a start
        /// entry with the current time, then either OK or the error with Lasterror, tagged with
        /// sWSBCode. StatusUpdate refreshes the counters in both cases.
        /// </summary>
        private async Task<bool> STDAbgleichAsync()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            KostData.Writelog(KostData.myRes.GetText(Resource.String.menuatualize), "L", 0, KostData.myRes.GetText(Resource.String.menuatualizestart) + DateTime.Now.ToString());
            Task<bool> task = new Task<bool>(() => KostData.Stammdatenabgleich());
            task.Start();
            bool bRV = await task;
            if (bRV == true)
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.logCATALOG) + " (" + KostData.sWSBCode + ")", "W", 0, "OK");
                StatusUpdate();
                return true;
            }
            else
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.logNOCATLOG) + " (" + KostData.sWSBCode + ")", "E", 0, KostData.Lasterror);
                StatusUpdate();
                return false;
            }
        }

        /// <summary>
        /// Same pattern as the master-data sync, but calls UserKostenstellen(true). BarcodeScanned
        /// starts it after a settings barcode so that new settings take effect straight away.
        /// </summary>
        private async Task<bool> UserKostenstellenAbgleichAsync()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            Task<bool> task = new Task<bool>(() => KostData.UserKostenstellen(true));
            task.Start();
            bool bRV = await task;
            if (bRV == true)
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.Logpersoatu), "W", 0, "OK");
                StatusUpdate();
                return true;
            }
            else
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.Logpersoatunoatu), "E", 0, KostData.Lasterror);
                StatusUpdate();
                return false;
            }
        }

        /// <summary>
        /// Runs ErfBuchen off the UI thread. Only success produces a toast; per-entry failures are
        /// left to the log entries ErfBuchen writes.
        /// </summary>
        private async Task<bool> BucheNichtGebuchteAsync()
        {
            Task<bool> task = new Task<bool>(() => ErfBuchen());
            task.Start(); 
            bool bRV = await task;
            if (bRV == true)
            {
                Android.Widget.Toast.MakeText(this, KostData.myRes.GetText(Resource.String.logOK), ToastLength.Short).Show();
            }
             return bRV;
         }

        /// <summary>
        /// Books everything not yet transferred. The pending entries are read first, then the
        /// UebertragungLaeuftGerade lock is set. New barcodes are sent before the entries, waiting
        /// synchronously on their task, and then each entry is booked in turn. A non-positive
        /// return marks the run as failed but the loop continues.
        /// </summary>
        private bool ErfBuchen()
        {
            bool bRV = true;

            Dictionary<int, string> Hash = KostData.NichtUebertrageneErf();
            KostData.UebertragungLaeuftGerade = true;

            if (KostData.AnzahlNeueBarcodes() > 0)
            {
                int iBCReturn = KostData.BucheNeueBarcodesAsync().Result;
                if (iBCReturn > 0)
                {
                    KostData.Writelog(iBCReturn.ToString() + " " + KostData.myRes.GetText(Resource.String.countSTD), "W", 0, "OK");
                }
                else
                {
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logERRORSTD) + ":" + KostData.Lasterror, "E", 0, "Error");
                }
            }
            foreach (KeyValuePair<int, string> entry in Hash)
            {
                int iReturn = KostData.BucheErfassungen("", 0, entry.Value, DateTime.Now, entry.Key);
                if (iReturn > 0)
                {
                    // KeyValuePair.ToString renders the entry as "[key, value]", which is what
                    // appears in the log text.
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logDATA) + entry.ToString() + KostData.myRes.GetText(Resource.String.logBOOKED), "W", entry.Key, "OK");
                }
                else
                {
                    KostData.Writelog(KostData.myRes.GetText(Resource.String.logDATA) + entry.ToString() + KostData.myRes.GetText(Resource.String.logERROR), "E", 0, KostData.WSFehlernummer(iReturn));
                    bRV = false;
                }
            }
            KostData.UebertragungLaeuftGerade = false; 
            StatusUpdate();
            return bRV;
        }

        /// <summary>
        /// AktuellesServerDatum returning an empty string is taken as the web service being
        /// offline. When it answers and ErfassungenBuchen is true, ErfBuchen runs inside the same
        /// background task; otherwise only "online" is logged. Both paths return an empty string,
        /// so results are visible only in the log.
        /// </summary>
        private async Task<string> TesteWebserviceAsync( bool ErfassungenBuchen)
        {
            Task<string> task = new Task<string>(() => {
                string sDatum = KostData.AktuellesServerDatum();
                if (sDatum != "")
                {
                    if (ErfassungenBuchen)
                    {
                        bool Result = ErfBuchen();
                        if (Result == true)
                        {
                            KostData.Writelog(KostData.myRes.GetText(Resource.String.logOK), "L", 0, "");
                        }
                        else
                        {
                            KostData.Writelog(KostData.myRes.GetText(Resource.String.logDATA) + " " + KostData.myRes.GetText(Resource.String.logERROR), "L", 0, "");
                        }
                    }
                    else
                    {
                        KostData.Writelog(KostData.myRes.GetText(Resource.String.logWEBSERVICE) + " " + KostData.myRes.GetText(Resource.String.logONLINE), "L", 0, "");
                    }
                    return "";
                }
               KostData.Writelog(KostData.myRes.GetText(Resource.String.logWEBSERVICE) + " " + KostData.myRes.GetText(Resource.String.logOFFLINE), "L", 0, "");
               return "";
            });
            task.Start();
            string sRV = await task;
            return sRV;

        }

        /// <summary>
        /// Counts are read on the calling thread, and the buttons are set directly on the main
        /// looper thread or through RunOnUiThread otherwise. Button 1 shows batch plus AE entries,
        /// so 3 and 2 show as "5". Button 2 shows untransferred entries, button 3 new barcodes, and
        /// button 4 online or offline, based only on Wi-Fi.
        /// </summary>
        private void StatusUpdate()
        {
            NetworkInfo activeConnection = CM.ActiveNetworkInfo;
            bool isWifi = false;
            if (activeConnection != null)
            {
                isWifi = activeConnection.Type == ConnectivityType.Wifi;
            }
            int iAnzErfAE = KostData.AnzahlErfassteAE();
            int iAnzErfEP = KostData.AnzahlErfassteWEC();
            int iAnzGesp = KostData.AnzahlNichtUebertrageneErf();
            int iAnzBC = KostData.AnzahlNeueBarcodes();

            if (Looper.MainLooper.Thread == Java.Lang.Thread.CurrentThread())
            {
                btnStatus1.Text = (iAnzErfEP + iAnzErfAE).ToString();
                btnStatus2.Text = iAnzGesp.ToString();
                btnStatus3.Text = iAnzBC.ToString();
                if (isWifi)
                {
                    btnStatus4.Text = KostData.myRes.GetText(Resource.String.logONLINE);
                }
                else
                {
                    btnStatus4.Text = KostData.myRes.GetText(Resource.String.logOFFLINE);
                }
            }
            else
            {
                RunOnUiThread(() =>
                {
                    btnStatus1.Text = (iAnzErfEP + iAnzErfAE).ToString();
                    btnStatus2.Text = iAnzGesp.ToString();
                    btnStatus3.Text = iAnzBC.ToString();
                    if (isWifi)
                    {
                        btnStatus4.Text = KostData.myRes.GetText(Resource.String.logONLINE);
                    }
                    else
                    {
                        btnStatus4.Text = KostData.myRes.GetText(Resource.String.logOFFLINE);
                    }

                });
            }
        }

        /// <summary>
        /// Without Wi-Fi only a toast appears, suppressed while the activity is finishing.
        /// Otherwise the web-service version is queried on the UI thread. An empty version is
        /// logged as offline. When entries or new barcodes are pending, the user chooses between
        /// booking, which respects the transfer lock, and a plain connection test.
        /// </summary>
        private void BtnStatus4_Click(object sender, EventArgs e)
        {
            NetworkInfo activeConnection = CM.ActiveNetworkInfo;
            bool isWifi = false;
            if (activeConnection != null)
            {
                isWifi = activeConnection.Type == ConnectivityType.Wifi;
            }
            if (!isWifi)
            {
                if (!this.IsFinishing) { 
                    Android.Widget.Toast.MakeText(this, KostData.myRes.GetText(Resource.String.syncFAIL1) + "\n"+ KostData.Lasterror, ToastLength.Short).Show();  }
                return; 
            }
            string sWSVersion = KostData.AktuelleWebServiceVersion();
            if (sWSVersion =="")
            {
                KostData.Writelog(KostData.myRes.GetText(Resource.String.logWEBSERVICE) + " " + KostData.myRes.GetText(Resource.String.logOFFLINE), "E", 0, KostData.Lasterror);
                return;
            }
            KostData.Writelog(KostData.myRes.GetText(Resource.String.logWSVERSION) + " : " + sWSVersion, "L", 0, "");

            // The single | evaluates both counts; either pending entries or new barcodes is enough
            // to offer booking.
            if ((KostData.AnzahlNichtUebertrageneErf() > 0) | (KostData.AnzahlNeueBarcodes() > 0))
            {
                ad = new AlertDialog.Builder(this).Create();
                ad.SetTitle(Resources.GetText(Resource.String.logBOOKINGWSVERS));
                ad.SetMessage(Resources.GetText(Resource.String.logBOOKINGWS));
                ad.SetButton(Resources.GetText(Resource.String.yes), (c, ev) =>
                {
                    if (KostData.UebertragungLaeuftGerade == true)
                    {
                        MainActivity_Meldung("L", KostData.myRes.GetText(Resource.String.logLOCKED), 0, "");
                        return;
                    }
                    Task<string> TaskA = TesteWebserviceAsync(true);
                });
                ad.SetButton2(Resources.GetText(Resource.String.no), (c, ev) =>
                {
                    Task<string> TaskB = TesteWebserviceAsync(false);
                });
                ad.SetCanceledOnTouchOutside(true);
                ad.Show();
            }
            else
            {
                Task<string> TaskC = TesteWebserviceAsync(false);
            }
            // This refresh runs before any background task finishes; ErfBuchen calls StatusUpdate
            // itself when it is done.
            StatusUpdate();
        }

        private void BtnStatus3_Click(object sender, EventArgs e)
        {
            int iAnzBC = KostData.AnzahlNeueBarcodes();
            string sMeldung = KostData.myRes.GetText(Resource.String.logNOTIFYBC) + " " + iAnzBC.ToString();
            Android.Widget.Toast.MakeText(this, sMeldung, ToastLength.Short).Show();
        }

        private void BtnStatus2_Click(object sender, EventArgs e)
        {
            Android.Content.Intent intent = new Android.Content.Intent(this, typeof(Erfassungen));
            this.StartActivity(intent);
        }

        /// <summary>
        /// With zero captured entries a toast reports the count; otherwise the history screen opens
        /// in mode VoS 0 with the log title.
        /// </summary>
        private void BtnStatus1_Click(object sender, EventArgs e)
        {
            int iAnzErfAE = KostData.AnzahlErfassteAE() + KostData.AnzahlErfassteWEC();
            if (iAnzErfAE == 0)
            {
                string sMeldung = KostData.myRes.GetText(Resource.String.logNOMOVEMENTS) + " " + iAnzErfAE.ToString();
                Toast.MakeText(this, sMeldung, ToastLength.Short).Show();
            }
            else
            {
                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(Verlauf));
                intent.PutExtra("VoS", 0);
                intent.PutExtra("Info", KostData.myRes.GetText(Resource.String.logLOG));
                this.StartActivity(intent);
            }
        }

        /// <summary>
        /// Scanner status messages go into the log, with the scanner's own kind as the entry type.
        /// </summary>
        void ZebraScannerStatus(string art, string status)
        {
            KostData.Writelog(status, art, 0);

            Java.Lang.Thread mainThread = Looper.MainLooper.Thread;
            Java.Lang.Thread.CurrentThread(); // kein runonUithread notwendig
            return;
        }

        void ZebraScanEvent(string data)
        {
            Java.Lang.Thread mainThread = Looper.MainLooper.Thread;
            Java.Lang.Thread.CurrentThread(); // kein runonUithread notwendig
                // Scans are handled only while IsMainActiv is set, that is between OnResume and
                // OnPause. bKameraScan is cleared so that a hardware scan never reopens the
                // camera.
                if (KostData.IsMainActiv)
                {
                    bKameraScan = false;
                    BarcodeScanned(data);
                    return;
                }
        }

        /// <summary>
        /// GetLastVersion yields "version|file" when an update is listed, "-1" on error and "-2"
        /// without connection; anything else means no update. The version is compared to the
        /// app_version resource by plain string inequality, so any difference prompts. The link
        /// replaces "kost.asmx" in sWSURL, so ".../kost.asmx" with file "x.apk" becomes
        /// ".../Updates/x.apk". Every path returns "".
        /// </summary>
        public string CheckUpdateBrowser()
        {
            Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update1), ToastLength.Short).Show();

            UpdateApp ua = new UpdateApp();
            string sLastVersion = ua.GetLastVersion();

            // Vergleichen und anzeigen
            if (sLastVersion.Contains("|"))
            {
                string[] tmp = sLastVersion.Split('|');
                if (tmp[0] != GetUIString(Resource.String.app_version))
                {
                    RunOnUiThread(() =>
                    {
                        ad = new AlertDialog.Builder(this).Create();
                        ad.SetTitle(Resource.String.update);
                        ad.SetMessage(GetUIString(Resource.String.update4) + "\n \n" + GetUIString(Resource.String.update5));
                        ad.SetButton(Resources.GetText(Resource.String.updateOK), (c, ev) =>
                        {
                            try
                            {
                                string sUPDf = KostData.sWSURL.Replace("kost.asmx", "Updates/" + tmp[1]);
                                // Wait blocks until the external browser has been asked to open;
                                // an exception shows its text in a new dialog.
                                Xamarin.Essentials.Browser.OpenAsync(sUPDf, BrowserLaunchMode.External).Wait();
                            }
                            catch (Exception ex)
                            {
                                ad = new AlertDialog.Builder(this).Create();
                                ad.SetTitle(Resource.String.update);
                                ad.SetMessage(GetUIString(Resource.String.update2) + ex);
                                ad.SetCanceledOnTouchOutside(true);
                                ad.Show();
                            }
                        });
                        ad.SetButton2(Resources.GetText(Resource.String.updateCANCEL), (c, ev) =>
                        {
                        });
                        ad.SetCanceledOnTouchOutside(true);
                        ad.Show();
                    });
                }
                return "";
            }

            if (sLastVersion == "-1")
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.updateWARNING), ToastLength.Short).Show();
                KostData.Writelog(Resources.GetText(Resource.String.logUPDATEERROR), "E", 0, ua.LastError);
            }
            else if (sLastVersion == "-2")
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logNOCONNECTION), ToastLength.Short).Show();
                KostData.Writelog(Resources.GetText(Resource.String.logNOCONNECTION), "E", 0, "");
            }
            else
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logNOUPDATE), ToastLength.Short).Show();
            }
            return "";
        }

        public string GetUIString(int id)
        {
            return Resources.GetText(id);
        }

        /// <summary>
        /// Same version check and prompt as CheckUpdateBrowser. Instead of opening a browser, it
        /// downloads the file into the app cache directory and installs it from there.
        /// </summary>
        public string CheckUpdate()
        {
            Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update1), ToastLength.Short).Show();

            UpdateApp ua = new UpdateApp();

            string sLastVersion = ua.GetLastVersion();
            // Vergleichen und anzeigen
            if (sLastVersion.Contains("|"))
            {
                string[] tmp = sLastVersion.Split('|');
                if (tmp[0] != GetUIString(Resource.String.app_version))
                {
                    RunOnUiThread(() =>
                    {
                        ad = new AlertDialog.Builder(this).Create();
                        ad.SetTitle(Resource.String.update);
                        ad.SetMessage(GetUIString(Resource.String.update4) + "\n \n" + GetUIString(Resource.String.update5));
                        ad.SetButton(Resources.GetText(Resource.String.updateOK), (c, ev) =>
                        {
                            try
                            {
                                string m_uri = KostData.sWSURL.Replace("kost.asmx", "Updates/" + tmp[1]);
                                string m_filePath = "";
                                m_filePath = Xamarin.Essentials.FileSystem.CacheDirectory + "/" + tmp[1];
                                // Any older copy is removed first; File.Delete does not throw when
                                // the file is absent.
                                File.Delete(m_filePath);
                                DownloadFile(m_uri, m_filePath, tmp[1]);
                            }
                            catch (Exception e)
                            {
                                ad = new AlertDialog.Builder(this).Create();
                                ad.SetTitle(Resource.String.update);
                                ad.SetMessage(GetUIString(Resource.String.update2) + e);
                                ad.SetCanceledOnTouchOutside(true);
                                ad.Show();
                            }
                        });

                        ad.SetButton2(Resources.GetText(Resource.String.updateCANCEL), (c, ev) =>
                        {
                        });
                        ad.SetCanceledOnTouchOutside(true);
                        ad.Show();
                    });
                }
                return "";
            }

            if (sLastVersion == "-1")
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.updateWARNING), ToastLength.Short).Show();
                KostData.Writelog(Resources.GetText(Resource.String.logUPDATEERROR), "E", 0, ua.LastError);
            }
            else if (sLastVersion == "-2")
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logNOCONNECTION), ToastLength.Short).Show();
                KostData.Writelog(Resources.GetText(Resource.String.logNOCONNECTION), "E", 0, "");
            }
            else
            {
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.logNOUPDATE), ToastLength.Short).Show();
            }
            return "";
        }

        /// <summary>
        /// Starts an asynchronous WebClient download behind a horizontal progress dialog. The
        /// completion handler is attached before the download starts. It closes the dialog, reports
        /// an error as a toast and a list entry, and otherwise installs the file once it exists on
        /// disk. Exceptions thrown when starting the download are logged with their inner message.
        /// </summary>
        public void DownloadFile(string m_uri, string m_filePath, string m_filname)
        {
            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += (s, e) =>
            {
                Splash.Progress = 100;
                Splash.Hide();
                if (e.Error != null)
                {
                    Android.Widget.Toast.MakeText(this, "Fehler: " + e.Error.Message, ToastLength.Long).Show();
                    InsertListenEintrag("E","Updatefehler", 0 , e.Error.ToString());
                   return;
                }
                if (System.IO.File.Exists(m_filePath))
                {
                    InstallAPK(m_filePath);
                }
                else
                {
                    Android.Widget.Toast.MakeText(this, "Datei nicht gefunden.", ToastLength.Long).Show();
                }
                return;
            };
            System.Uri uri = new System.Uri(m_uri);
            wc.DownloadProgressChanged += DownloadProgressCallback;

            Splash = new Android.App.ProgressDialog(this);
            Splash.SetProgressStyle(Android.App.ProgressDialogStyle.Horizontal);
            Splash.SetTitle(m_filname + GetUIString(Resource.String.updateDOWNLOAD));
            Splash.SetCancelable(true);
            Splash.SetCanceledOnTouchOutside(true);
            Splash.Show();
            try
            {
                wc.DownloadFileAsync(uri, m_filePath);
            }
            catch (Exception ex)
            {
                string sError = ex.Message + " : " + ex.InnerException?.Message;
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update3), ToastLength.Long).Show();
                KostData.Writelog(Resources.GetText(Resource.String.update3), "E", 0 ,sError );
                Splash.Progress = 0;
            }
        }

        /// <summary>
        /// Mirrors the WebClient percentage into the progress dialog and hides it at 100, which the
        /// completion handler also does.
        /// </summary>
        private void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            int Percentage = e.ProgressPercentage;
            Splash.Progress = Percentage;

            if (Percentage == 100)
                Splash.Hide();
        }

        /// <summary>
        /// From API 24 a file path cannot be passed to another app, so a content URI is built
        /// through FileProvider; the authority is the package name plus ".kostprovider". Older
        /// versions use a file URI. The installer intent runs in a new task with read and write
        /// grants on the URI, and failures are logged. The method returns "".
        /// </summary>
        private string InstallAPK(string apkfile)
        {
            Android.Net.Uri myUri = null;
            if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
            {
                string packageName = Android.App.Application.Context.ApplicationContext.PackageName + ".kostprovider";
                myUri = FileProvider.GetUriForFile(Android.App.Application.Context, packageName, new Java.IO.File(apkfile));

            }
            else
            {
                myUri = Android.Net.Uri.FromFile(new Java.IO.File(apkfile));
            }
            string fileExtension = Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(apkfile);
            string mimeType = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension(fileExtension.ToLower());

            RunOnUiThread(() =>
            {
                Intent i = new Intent(Intent.ActionView);
                i.SetDataAndType(myUri, "application/vnd.android.package-archive");
                i.AddFlags(ActivityFlags.NewTask);
                i.AddFlags(ActivityFlags.GrantReadUriPermission);
                i.AddFlags(ActivityFlags.GrantWriteUriPermission);
                try
                {
                    this.StartActivity(i);
                }
                 catch (Exception e)
                {
                    string sError = e.Message + " : " + e.InnerException?.Message;
                    Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update3), ToastLength.Long).Show();
                    KostData.Writelog(Resources.GetText(Resource.String.update3), "E", 0, sError);
                }
            });
            return "";

        }

        /// <summary>
        /// Installs through a PackageInstaller session. A session is created and opened, the APK is
        /// written into it, and a pending intent back to this activity's class is built with the
        /// install action before committing. The installer reports its status as an intent with
        /// that action, which OnNewIntent handles; a commit exception only shows a toast.
        /// </summary>
        public void InstallPackageAndroidQAndAbove(Android.Content.Context context, string filePath)
        {
            var packageInstaller = context.PackageManager.PackageInstaller;
            var @params = new PackageInstaller.SessionParams(PackageInstallMode.FullInstall);
            var sessionId = packageInstaller.CreateSession(@params);
            var session = packageInstaller.OpenSession(sessionId);

            addApkToInstallSession(filePath, session);

            // Create an install status receiver.
            Intent intent = new Intent(context, context.Class);
            intent.SetAction("com.example.android.apis.content.SESSION_API_PACKAGE_INSTALLED");
            PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent, 0);
            IntentSender statusReceiver = pendingIntent.IntentSender;
            
            // Commit the session (this actually installs it.)
            try
            {
                session.Commit(statusReceiver);
            }
            catch (Exception e)
            {
                string sError = e.Message + " : " + e.InnerException?.Message;
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update3), ToastLength.Long).Show();
             }

        }

        public void InstallPackageAndroidQAndAbove_old(Android.Content.Context context, string filePath)
        {
            var packageInstaller = context.PackageManager.PackageInstaller;
            var @params = new PackageInstaller.SessionParams(PackageInstallMode.FullInstall);
            var sessionId = packageInstaller.CreateSession(@params);
            var session = packageInstaller.OpenSession(sessionId);

            addApkToInstallSession(filePath, session);

            // Create an install status receiver.
            Intent intent = new Intent(context, context.Class);
            intent.SetAction(PACKAGE_INSTALLED_ACTION);
            PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, intent, 0);
            IntentSender statusReceiver = pendingIntent.IntentSender;

           
            // Commit the session (this actually installs it.)
            try
            {
                session.Commit(statusReceiver);
            }
            catch (Exception e)
            {
                string sError = e.Message + " : " + e.InnerException?.Message;
                Android.Widget.Toast.MakeText(this, Resources.GetText(Resource.String.update3), ToastLength.Long).Show();
            }
          }

        /// <summary>
        /// Shared by the install session's pending intent and the check in OnNewIntent, so both
        /// must use the same action string.
        /// </summary>
        private const string PACKAGE_INSTALLED_ACTION = "com.example.android.apis.content.SESSION_API_PACKAGE_INSTALLED";
        /// <summary>
        /// Copies the APK into the session entry "package" from offset 0; a length of -1 tells the
        /// installer the size is unknown.
        /// </summary>
        private void addApkToInstallSession(string filePath, PackageInstaller.Session session)
        {
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                using (var outStream = session.OpenWrite("package", 0, -1))
                {
                    fs.CopyTo(outStream);
                }
                fs.Close();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Reacts only to intents carrying the install action. PendingUserAction starts the
        /// confirmation screen supplied in ExtraIntent. Success and each failure code show a toast
        /// with the status and message, and any other status is reported as unrecognized.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            Bundle extras = intent.Extras;
            if (PACKAGE_INSTALLED_ACTION.Equals(intent.Action))
            {
                int status = extras.GetInt(PackageInstaller.ExtraStatus);
                string message = extras.GetString(PackageInstaller.ExtraStatusMessage);
                switch (status)
                {
                    case (int)PackageInstallStatus.PendingUserAction:
                        Intent confirmIntent = (Intent)extras.Get(Intent.ExtraIntent);
                        this.StartActivity(confirmIntent);
                        break;
                    case (int)PackageInstallStatus.Success:
                        Toast.MakeText(this, "Install succeeded!", ToastLength.Short).Show();
                        break;
                    case (int)PackageInstallStatus.Failure:
                    case (int)PackageInstallStatus.FailureAborted:
                    case (int)PackageInstallStatus.FailureBlocked:
                    case (int)PackageInstallStatus.FailureConflict:
                    case (int)PackageInstallStatus.FailureIncompatible:
                    case (int)PackageInstallStatus.FailureInvalid:
                    case (int)PackageInstallStatus.FailureStorage:
                        Toast.MakeText(this, "Install failed! " + status + ", " + message,
                            ToastLength.Short).Show();
                        break;
                    default:
                        Toast.MakeText(this, "Unrecognized status received from installer: " + status,
                            ToastLength.Short).Show();
                        break;
                }
            }
        }

        /// <summary>
        /// Forwarding the result to Xamarin.Essentials lets its pending permission requests
        /// complete.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public static async Task<string> RechteAufSpeicher()
        {
            string result = "";
            var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status != PermissionStatus.Granted)
            {
                if (result.Length > 0)
                {
                    result += ", ";
                }
                result += "Speicher"; 
            }
            return "";
        }

        /// <summary>
        /// CheckStatusAsync only reads the current state without prompting. The method returns
        /// "Kamera" when camera permission is not granted and an empty string otherwise.
        /// </summary>
        public static async Task<string> RechteAufKamera()
        {
            string result = "";
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (status != PermissionStatus.Granted)
            {
                result = "Kamera"; 
            }
            return result;
        }


    }
}
