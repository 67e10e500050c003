/*
 * Edits the handheld's stored settings. OnCreate loads every control from the static KostData
 * values, and the save menu item runs SetSettings2, which writes each value back to KostData and
 * persists it through KostData.SetEinstellung. Checkboxes map to integer flags that are saved as
 * "0" or "1". The booking-type spinner maps list position 4 to stored code 5 in both directions.
 * The reset, mail, backup and restore menu items do no work here: after confirmation they finish
 * the activity with Result.Ok and an Intent aimed at MainActivity, whose extras name the requested
 * action.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZennoNor.KOST;
using System;
using System.Collections.Generic;
using System.IO;

namespace ZennoNor
{
	[Activity(Label = "Settings2")]
	public class Settings2 : Activity
	{
		// Menüeinträge
		private Toolbar SettingsToolbar;

		/// <summary>
		/// Controls are bound in OnCreate and read back in SetSettings2, so saving depends on
		/// OnCreate having run first.
		/// </summary>
		private EditText HHName;
		private Spinner KSTGLNAktion;
		private Spinner SpinKostenstelle;
		private CheckBox chkScanner;
		private CheckBox chkWEB;
		private CheckBox chkLOG;
		private CheckBox chkZertError;
		private EditText Grenzwert;
		private CheckBox chkEinheit;
		private CheckBox chkWartungKill;
		private CheckBox chkContScan;
		private EditText txtURL;
		private EditText txtUSER;
		private EditText txtPASS;
		private EditText txtBCode;

		private TextView lblWS;
		private TextView lblBC;
		private TextView lblUser;
		private TextView lblPass;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// The layout must be set before the FindViewById calls below, or they find no views.
			SetContentView(Resource.Layout.Settings2);

			SettingsToolbar = FindViewById<Toolbar>(Resource.Id.SettingsToolbar);
			// Installs the toolbar as the action bar, so the items inflated in OnCreateOptionsMenu
			// appear on it.
			SetActionBar(SettingsToolbar);

			HHName = FindViewById<EditText>(Resource.Id.fldhhName);
			KSTGLNAktion = FindViewById<Spinner>(Resource.Id.spinKSTGLNAktion);
			SpinKostenstelle = FindViewById<Spinner>(Resource.Id.spinKostenstelle);
			chkScanner = FindViewById<CheckBox>(Resource.Id.chkScanner);
			chkWEB = FindViewById<CheckBox>(Resource.Id.chkWEB);
			chkLOG = FindViewById<CheckBox>(Resource.Id.chkLOG);
			chkZertError = FindViewById<CheckBox>(Resource.Id.chkZertError);
			Grenzwert = FindViewById<EditText>(Resource.Id.fldGrenzwert);
			chkEinheit = FindViewById<CheckBox>(Resource.Id.chkEinheit);
			chkContScan = FindViewById<CheckBox>(Resource.Id.chkContScan);
            chkWartungKill = FindViewById<CheckBox>(Resource.Id.chkWartungKill);

            HHName.Text = KostData.sHandheldName;
			// The limit is shown through ToString here and read back from the text with
			// KostData.CI on save.
			Grenzwert.Text = KostData.fGrenzwert.ToString();

			//Webservice
			txtURL = FindViewById<EditText>(Resource.Id.txtURL);
			txtUSER = FindViewById<EditText>(Resource.Id.txtUSER);
			txtPASS = FindViewById<EditText>(Resource.Id.txtPASS);
			txtBCode = FindViewById<EditText>(Resource.Id.txtBCode);

			lblWS = FindViewById<TextView>(Resource.Id.lblWS);
			lblBC = FindViewById<TextView>(Resource.Id.lblBC);
			lblUser = FindViewById<TextView>(Resource.Id.lblUser);
			lblPass = FindViewById<TextView>(Resource.Id.lblPass);

            //labels
			lblWS.Text = this.Resources.GetText(Resource.String.CAPTION_WS);
			lblBC.Text = this.Resources.GetText(Resource.String.CAPTION_BARCODE);
			lblUser.Text = this.Resources.GetText(Resource.String.CAPTION_USER);
			lblPass.Text = this.Resources.GetText(Resource.String.CAPTION_PASS);

            // Replaces the activity label with the app version as the window title.
            Title = "Version: " + KostData.GetUIString(Resource.String.current_version);

            //Kostenstellencode und einheit
            //GLN oder kst abfragen
            List<string> KstGln = new List<string>();
			// The order of these five entries matters because the spinner position is stored as
			// iKstBuchArt. Positions 0 to 3 are codes 0 to 3, and position 4, the batch
			// withdrawal, is code 5.
			KstGln.Add(KostData.myRes.GetText(Resource.String.CAPTION_GLN));
			KstGln.Add(KostData.myRes.GetText(Resource.String.CAPTION_LAGERGRUND));
			KstGln.Add(KostData.myRes.GetText(Resource.String.CAPTION_Kostenstelle));
			KstGln.Add(KostData.myRes.GetText(Resource.String.CAPTION_Verbrauch));
			KstGln.Add(KostData.myRes.GetText(Resource.String.CAPTION_ChargenEntnahme));

			ArrayAdapter<string> kstglnAdapter = new ArrayAdapter<string>(this, Resource.Layout.support_simple_spinner_dropdown_item, KstGln);
			KSTGLNAktion.Adapter = kstglnAdapter;
			// Code 5 has no position 5 in this five-entry list, so it selects position 4. Every
			// other code is used directly as the position; for example, 2 selects position 2.
			if (KostData.iKstBuchArt == 5)
			{
				KSTGLNAktion.SetSelection(4);
			}
			else
				KSTGLNAktion.SetSelection(KostData.iKstBuchArt);//entweder KST oder GLN

			// Any nonzero flag counts as checked, so a stored 2 shows checked and is saved back as
			// "1".
			chkScanner.Checked = (KostData.iSofortUebertragen == 0 ? false : true);
			chkWEB.Checked = (KostData.iAnzeigeWEB == 0 ? false : true);
			chkLOG.Checked = (KostData.iAnzeigeLogging == 0 ? false : true);
			chkEinheit.Checked = (KostData.iEingabeNurInEinheit == 0 ? false : true);
			chkZertError.Checked = (KostData.iIgnoreCertifikateErrors == 0 ? false : true);
			chkContScan.Checked = (KostData.iContinuousScan == 0 ? false : true);
            chkWartungKill.Checked = (KostData.iWartungKill35 == 0 ? false : true);

            // setze Webservice
            txtURL.Text = KostData.sWSURL;
			txtBCode.Text = KostData.sWSBCode;
			txtUSER.Text = KostData.sWSUser;
			txtPASS.Text = KostData.sWSPasswort;


			// Runs last, after all controls are bound, and fills the cost-center spinner with the
			// stored entry preselected.
			AktKstListe();

		}

		/// <summary>
		/// Each setting is written twice: to the KostData field, so the running app sees the new
		/// value at once, and through SetEinstellung under a fixed key for the next start. The cost
		/// center is the exception, because it is only persisted.
		/// </summary>
		private void SetSettings2()
		{
			// Only the web service user and password below are encrypted with this instance; the
			// URL and barcode are stored as plain text.
			clsCryptAE cr = new clsCryptAE("CRYPT_KEY_PLACEHOLDER");

            //Setze Handheldname
            KostData.sHandheldName = HHName.Text;
			KostData.SetEinstellung("HandheldName", KostData.sHandheldName);

			//setze Art der Buchung und Code
			KostData.iKstBuchArt = KSTGLNAktion.SelectedItemPosition;
			// This reverses the OnCreate mapping: spinner position 4 is stored as code 5, and
			// positions 0 to 3 are stored unchanged.
			if (KostData.iKstBuchArt == 4)
			{
				KostData.iKstBuchArt = 5;//5 ist Chargenentnahme
			}
			KostData.SetEinstellung("KSTGLNAktion", KostData.iKstBuchArt.ToString());

            //setze Kostenstelle
            string mykst = (string)SpinKostenstelle.SelectedItem;
			// Only the persisted key is updated here. AktKstListe reads "SLWBKST" back through
			// GetEinstellung to preselect the spinner on the next open.
			KostData.SetEinstellung("SLWBKST", mykst);

            //setze Sofortübertragung
            string tmpCHK = "0";
			// The flag is built as "0" or "1" first, so the persisted text and the integer from CI
			// always agree. The same pattern repeats for every checkbox below.
			if (chkScanner.Checked) { tmpCHK = "1"; }
			KostData.iSofortUebertragen = KostData.CI(tmpCHK);
			KostData.SetEinstellung("SofortUebertragen", tmpCHK);

            //setze Zertifikat auf Nichtkontrolle
            tmpCHK = "0";
			if (chkZertError.Checked) { tmpCHK = "1"; }
			KostData.iIgnoreCertifikateErrors = KostData.CI(tmpCHK);
			KostData.SetEinstellung("IgnoreCertifikateErrors", tmpCHK);

            //setze Anzeige WEB
            tmpCHK = "0";
			if (chkWEB.Checked) { tmpCHK = "1"; }
			KostData.iAnzeigeWEB = KostData.CI(tmpCHK);
			KostData.SetEinstellung("AnzeigeWEB", tmpCHK);

            //setze Logging
            tmpCHK = "0";
			if (chkLOG.Checked) { tmpCHK = "1"; }
			KostData.iAnzeigeLogging = KostData.CI(tmpCHK);
			KostData.SetEinstellung("AnzeigeLogging", tmpCHK);

            //setze Einheitenerzwingung
            tmpCHK = "0";
			if (chkEinheit.Checked) { tmpCHK = "1"; }
			KostData.iEingabeNurInEinheit = KostData.CI(tmpCHK);
			KostData.SetEinstellung("EingabeNurInEinheit", tmpCHK);

            //setze ContinuousScan
            tmpCHK = "0";
			if (chkContScan.Checked) { tmpCHK = "1"; }
			KostData.iContinuousScan = KostData.CI(tmpCHK);
			KostData.SetEinstellung("ContinuousScan", tmpCHK);

            //setze Löschverhalten für wartung
            tmpCHK = "0";
            if (chkWartungKill.Checked) { tmpCHK = "1"; }
            KostData.iWartungKill35 = KostData.CI(tmpCHK);
            KostData.SetEinstellung("WartungKill35", tmpCHK);

            //setze Grenzwert
            KostData.fGrenzwert = KostData.CI(Grenzwert.Text);
			KostData.SetEinstellung("Eingabegrenzwert", Grenzwert.Text);

            //Webservicefelder

            KostData.sWSURL = txtURL.Text;
			KostData.SetEinstellung("WSURL", KostData.sWSURL);
			KostData.sWSBCode = txtBCode.Text;
			KostData.SetEinstellung("WSBCode", KostData.sWSBCode);
			KostData.sWSUser = txtUSER.Text;
			// The stored user and password are encrypted, while the KostData fields keep the plain
			// text for use in this session.
			KostData.SetEinstellung("WSUser", cr.EncryptData(KostData.sWSUser));
			KostData.sWSPasswort = txtPASS.Text;
			KostData.SetEinstellung("WSPass", cr.EncryptData(KostData.sWSPasswort));



		}


		/// <summary>
		/// Fills the toolbar menu from the MenuSettings resource; OnOptionsItemSelected handles its
		/// item IDs.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			//override für die menüeinträge -- diese werden über einen
			//menüeintrag aus dem layout inflater geholt
			MenuInflater.Inflate(Resource.Layout.MenuSettings, menu);
			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// menupunkt abarbeiten
			int id = item.ItemId;

			// Handled items return true; any other ID returns false so the system can handle it.
			switch (id)
			{
				case Resource.Id.menuKeySAVE:
					// sichern Activity
					SetSettings2();
					KostData.Writelog(KostData.myRes.GetText(Resource.String.Einstellungensave), "L");
					// No result is set, so the caller receives the default canceled result, unlike
					// the Ok results returned by the other items.
					Finish();
					return true;

				case Resource.Id.menuKeyRESET:
					// Datenbank rücksetzen
					AlertDialog.Builder builder2 = new AlertDialog.Builder(this);
					// Confirming reports the reset request to the caller through the "reset" extra
					// and closes the screen. Aborting only closes the dialog, and the settings
					// screen stays open.
					AlertDialog ADRESET = builder2.Create();
					ADRESET.SetTitle(KostData.myRes.GetText(Resource.String.CAPTION_RESET));
					ADRESET.SetMessage(KostData.myRes.GetText(Resource.String.CAPTION_RESETQUESTION));
					ADRESET.SetButton(KostData.myRes.GetText(Resource.String.CAPTION_JA), delegate
					{
						Toast.MakeText(this, KostData.myRes.GetText(Resource.String.CAPTION_RESETINFO), ToastLength.Short).Show();
						Intent activity = new Intent(this, typeof(MainActivity));
						activity.PutExtra("reset", "reset");
						SetResult(Result.Ok, activity);
						Finish();
					});
					ADRESET.SetButton2(KostData.myRes.GetText(Resource.String.CAPTION_ABORT), delegate { });
					ADRESET.Show();
					return true;

				case Resource.Id.menuKeyMAIL:
					// log per Mail versenden
					LayoutInflater layoutInflater = LayoutInflater.From(this);
					// The custom view supplies the prompt field, whose text is returned as
					// "mailmessage" together with the "mail" flag.
					View view = layoutInflater.Inflate(Resource.Layout.fragmentcustommessageexception, null);
					AndroidX.AppCompat.App.AlertDialog.Builder alertbuilder = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
					alertbuilder.SetView(view);
					EditText userdata = view.FindViewById<EditText>(Resource.Id.prompt);
					// Not cancelable, so only the two buttons can close this dialog.
					alertbuilder.SetCancelable(false)
						.SetPositiveButton(
							KostData.myRes.GetText(Resource.String.CAPTION_JA),
							delegate
							{
								Toast.MakeText(this, KostData.myRes.GetText(Resource.String.CAPTION_SENDMAILINITIATED), ToastLength.Short).Show();
								Intent activity = new Intent(this, typeof(MainActivity));
								activity.PutExtra("mail", "mail");
								activity.PutExtra("mailmessage", userdata.Text);
								SetResult(Result.Ok, activity);
								Finish();
							}
						)
						.SetNegativeButton(
							KostData.myRes.GetText(Resource.String.CAPTION_ABORT),
							delegate
							{
								alertbuilder.Dispose();
							}
						);
					AndroidX.AppCompat.App.AlertDialog alert = alertbuilder.Create();
					alert.Show();
					return true;

				case Resource.Id.menuKeyBACKUP:
					//Backup
					AlertDialog aDBackup = new AlertDialog.Builder(this).Create();
					// The version is appended to the title so that the backup prompt shows which
					// app version is creating the database.
					aDBackup.SetTitle(KostData.GetUIString(Resource.String.CAPTION_BACKUP) + " " + KostData.GetUIString(Resource.String.current_version));
					aDBackup.SetMessage(KostData.GetUIString(Resource.String.CAPTION_CREATEDB) + "?");

					aDBackup.SetButton(KostData.GetUIString(Resource.String.CAPTION_JA), delegate
					{
						Intent activity = new Intent(this, typeof(MainActivity));
						activity.PutExtra("backup", "backup");
						SetResult(Result.Ok, activity);
						Finish();
					});
					// Aborting disposes the dialog, and the activity stays open.
					aDBackup.SetButton2(KostData.GetUIString(Resource.String.CAPTION_ABORT), delegate { aDBackup.Dispose(); });
					aDBackup.SetCanceledOnTouchOutside(true);
					aDBackup.Show();

					return true;

				case Resource.Id.menuKeyRESTORE:
					//restore DB
					string DownloadPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Download");
					// prüfe, ob der Pfad existiert
					if (!Directory.Exists(DownloadPath))
					{
						// A missing Download folder only shows a toast, and the item is reported
						// as unhandled.
						Toast.MakeText(this, DownloadPath + " existiert nicht.", ToastLength.Short).Show();
						return false;
					}

					// suche alle dbs im Download Ordner
					try
					{
						string[] fileEntries;
						// suche nach allen *.db3 Dateien
						fileEntries = Directory.GetFiles(DownloadPath, "*.db3");
						// gibt es überhaupt dateien?
						if (fileEntries.Length == 0)
						{
							// With no .db3 file present, nothing is offered and false is returned.
							Toast.MakeText(this, DownloadPath + ": keine DB vorhanden.", ToastLength.Short).Show();
							return false;
						}
						// jeden Eintrag abarbeiten
						foreach (string fileName in fileEntries)
						{
							// One dialog is created per file, and all of them are shown at once.
							// The first one confirmed finishes with its own path in "db", because
							// the foreach variable is captured separately in each iteration.
							AlertDialog MyDia1 = new AlertDialog.Builder(this).Create();
							MyDia1.SetTitle("DB restore");
							MyDia1.SetMessage("Wollen sie die DB " + fileName + " zurücksichern ?");
							MyDia1.SetButton(KostData.myRes.GetText(Resource.String.CAPTION_RESTORE), delegate
							{
								Intent activity = new Intent(this, typeof(MainActivity));
								activity.PutExtra("restore", "restore");
								activity.PutExtra("db", fileName);
								SetResult(Result.Ok, activity);
								Finish();
							});
							MyDia1.SetButton2(KostData.myRes.GetText(Resource.String.TEXT_NO), delegate { });
							MyDia1.SetCanceledOnTouchOutside(true);
							MyDia1.Show();
						}
					}
					catch (Exception ex)
					{
						// File system errors from GetFiles are shown as a toast, and the item
						// still counts as handled.
						Toast.MakeText(this, "Fehler: " + ex.Message, ToastLength.Short).Show();
					}
					return true;

				default:
					return false;
			}
		}

		// hole alle Kostenstellen die es gibt
		private void AktKstListe(string sFilter = "")
		{
			// The search stops at the first identifier equal to the stored cost center, so
			// KstListe ends up holding the entries up to and including the match. For example,
			// with stored "B" and items A, B, C, position 1 is selected and KstListe holds A and
			// B. Without a match, every entry is collected and the spinner keeps its default
			// position.
			KstListe.Clear();
			// aktuelle Kostenstelle
			string mykst = KostData.GetEinstellung("SLWBKST");
			KostenstellenLVAdapter adapter2 = new KostenstellenLVAdapter(this, sFilter, "");
			SpinKostenstelle.Adapter = adapter2;
			for (int i = 0; i < adapter2.Count; i++)
			{
				string Ident = adapter2.GetItem(i).ToString();
				KstListe.Add(Ident);
				if (mykst == Ident)
				{
					SpinKostenstelle.SetSelection(i);
					return;
				}
			}
		}
		/// <summary>
		/// Identifiers collected by AktKstListe while it searches for the stored cost center.
		/// </summary>
		private List<string> KstListe = new List<string>();

	}
}
