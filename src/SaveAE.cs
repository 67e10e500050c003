/*
 * Lets the user book a record against a cost center chosen in a spinner, with a remark and a
 * booking date. OnCreate wires the controls, disables buttons according to counts from KostData
 * and fills the spinner through AktKstListe, which the search view refilters. Each save button
 * passes a fixed type code to SaveAktAE, except the SLWB button, which first opens Kostenstellen
 * and books type 2 when that screen returns Ok. SaveAktAE stores the chosen cost center as the
 * next default, starts the booking with the shared Datum field and closes the screen.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using System;

using ZennoNor.KOST;

namespace ZennoNor
{
    [Activity(Label = "SaveAE")]
    public class SaveAE : Activity
    {
        Spinner SpinKostenstelle;
        EditText EditBemerkung;
        Button btnSaveINV;
        Button btnSaveSLWB;
        Button btnSaveWEG;
        Button btnSaveBST;
        Button btnSavePERS;
        Button btnEditDatum;
        TextView txtDatum;
        TextView txtCount;
        SearchView Search1;

        /// <summary>
        /// Holds the latest booking-date warning; each too-early pick replaces it with a newly
        /// built dialog.
        /// </summary>
        private Android.App.AlertDialog ad;

        /// <summary>
        /// Defaults to today. It is replaced by the picker even when the chosen date falls before
        /// the closed period, so such a date is still booked and shown.
        /// </summary>
        DateTime Datum = System.DateTime.Now; 

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SaveAE);

            SpinKostenstelle = FindViewById<Spinner>(Resource.Id.spinKostenstelle);
            SpinKostenstelle.ItemSelected += SpinKostenstelle_ItemSelected;
            EditBemerkung = FindViewById<EditText>(Resource.Id.editBemerkung);
            btnSaveINV = FindViewById<Button>(Resource.Id.btnSaveINV);
            btnSaveINV.Click += BtnSaveINV_Click;
            btnSaveWEG = FindViewById<Button>(Resource.Id.btnSaveWEG);
            btnSaveWEG.Click += BtnSaveWEG_Click;
            btnSaveSLWB = FindViewById<Button>(Resource.Id.btnSaveSLWB);
            btnSaveSLWB.Click += BtnSaveSLWB_Click;
            btnSaveBST = FindViewById<Button>(Resource.Id.btnSaveBST);
            btnSaveBST.Click += BtnSaveBST_Click;
            btnSavePERS = FindViewById<Button>(Resource.Id.btnSavePERS);
            btnSavePERS.Click += BtnSavePERS_Click;
            btnEditDatum = FindViewById<Button>(Resource.Id.btnEditDatum);
            btnEditDatum.Click += BtnEditDatum_Click;

            txtDatum = FindViewById<TextView>(Resource.Id.txtDatum);
            txtDatum.Text = Datum.ToShortDateString();

            txtCount = FindViewById<TextView>(Resource.Id.txtCount);
            txtCount.Text = "";
            Search1 = FindViewById<SearchView>(Resource.Id.searchKstAE);
            Search1.QueryTextSubmit += Search1_QueryTextSubmit;
            Search1.Close += Search1_Close;

            // Pending AE prod entries block WEG and BST bookings; e.g. Anz = 3 shows "3 " followed
            // by the FreieAEErf text and disables both buttons.
            int Anz = KostData.AnzahlErfassteAEProd();
            if(Anz > 0)
            {
                txtCount.Text = Anz.ToString() + " " + KostData.GetUIString(Resource.String.FreieAEErf);
                btnSaveWEG.Enabled = false;
                btnSaveBST.Enabled = false;
            }
            // Negatively entered values block the INV booking instead, and their message is
            // appended to any earlier one.
            int AnzNeg = KostData.AnzahlNegativErfassterWerte();
            if (AnzNeg > 0)
            {
                // The newline is added only when the first message was written, so a lone
                // negative-count message starts on the first line.
                if (txtCount.Text.Length > 0)
                    txtCount.Text += "\n";
                txtCount.Text += AnzNeg.ToString() + " " + KostData.GetUIString(Resource.String.FreieNegativAEErf);
                btnSaveINV.Enabled = false;
            }
            // Fills the spinner unfiltered and preselects the last used cost center.
            AktKstListe();
        }

        /// <summary>
        /// Closing the search drops the filter and reloads the full list.
        /// </summary>
        private void Search1_Close(object sender, SearchView.CloseEventArgs e)
        {
            AktKstListe();
        }

        /// <summary>
        /// Submitting reloads the spinner with the list that KostenstellenLVAdapter builds for the
        /// query text.
        /// </summary>
        private void Search1_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            AktKstListe(e.Query);
        }

        /// <summary>
        /// The exact name HAUPTLAGER disables the SLWB button, so no SLWB booking can start from
        /// that center; any other selection enables it again.
        /// </summary>
        private void SpinKostenstelle_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            string KostName = (string)SpinKostenstelle.SelectedItem;
            if (KostName == "HAUPTLAGER")
                btnSaveSLWB.Enabled = false;
            else
                btnSaveSLWB.Enabled = true;
        }

        /// <summary>
        /// Only VonKostenstelle starts an activity for a result here, so requestCode is not
        /// checked. An Ok result books type 2 with the second cost center code from the KSCode2
        /// extra, while any other result books nothing.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if(resultCode == Result.Ok)
            {
                string KSCode2 = data.GetStringExtra("KSCode2");
                SaveAktAE(2, KSCode2);
            }
        }

        /// <summary>
        /// Reads the closed-period start from setting PWaktPer, then opens a date picker whose
        /// callback updates Datum and the label before comparing the picked date with that start.
        /// </summary>
        private void BtnEditDatum_Click(object sender, EventArgs e)
        {
            DateTime PWDatum = new DateTime(2000, 1, 1);
            DateTime.TryParse(KostData.GetEinstellung("PWaktPer"), out PWDatum);

            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                Datum = time;
                txtDatum.Text = time.ToShortDateString();
                // A date before the closed-period start only warns.
                if (time < PWDatum)
                {
                    // A new dialog is built on every too-early pick; its only button just
                    // dismisses it, and touching outside cancels it too.
                    ad = new Android.App.AlertDialog.Builder(this).Create();
                    ad.SetTitle(KostData.GetUIString(Resource.String.WarnungBuDatum));
                    ad.SetMessage(KostData.GetUIString(Resource.String.VorGeschLock) + PWDatum.ToShortDateString() + "\n" + KostData.GetUIString(Resource.String.WarnungBuDatum2));
                    ad.SetButton(KostData.GetUIString(Resource.String.OK), (c, ev) =>
                    {
                        // Ok pressed 
                    });
                    ad.SetCanceledOnTouchOutside(true);
                    ad.Show();
                }
            });

            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// Opens Kostenstellen with the current spinner text as VonKST; the answer arrives in
        /// OnActivityResult.
        /// </summary>
        private void VonKostenstelle()
        {
            string FormName = (string)SpinKostenstelle.SelectedItem;
            Intent scan = new Intent(this, typeof(Kostenstellen));
            scan.PutExtra("VonKST", FormName);
            StartActivityForResult(scan, 0);
        }
        /// <summary>
        /// Button-to-type codes: INV books 0, BST 1, WEG 3 and PERS 5; type 2 only comes through
        /// OnActivityResult.
        /// </summary>
        private void BtnSaveINV_Click(object sender, EventArgs e)
        {
            SaveAktAE(0);
        }
        private void BtnSaveWEG_Click(object sender, EventArgs e)
        {
            SaveAktAE(3);
        }
        private void BtnSaveSLWB_Click(object sender, EventArgs e)
        {
            VonKostenstelle();
        }
        private void BtnSaveBST_Click(object sender, EventArgs e)
        {
            SaveAktAE(1);
        }
        private void BtnSavePERS_Click(object sender, EventArgs e)
        {
            SaveAktAE(5);
        }

        /// <summary>
        /// KSCode2 stays empty for every direct booking and is filled only on the type 2 path.
        /// </summary>
        private void SaveAktAE(int iArt, string KSCode2 = "")
        {
            // With an empty list, e.g. after a filter matches nothing, there is no selection, so a
            // toast asks for a cost center and nothing is booked or saved.
            if(SpinKostenstelle.SelectedItem == null)
            {
                Toast.MakeText(this, KostData.GetUIString(Resource.String.AenKstErf), ToastLength.Short).Show();
                return;
            }
            string SelKostenstelle = (string)SpinKostenstelle.SelectedItem;
            // Saved before booking so that AktKstListe preselects this center the next time the
            // screen opens.
            KostData.SetEinstellung("LetzteAeKST", SelKostenstelle);
            System.Threading.Tasks.Task<int> SLA = KostData.BucheErfassung(iArt, SelKostenstelle, EditBemerkung.Text, Datum, KSCode2);
            // The screen closes as soon as BucheErfassung returns its task.
            Finish();
        }

        /// <summary>
        /// Replaces the spinner adapter on every call, then scans for the first item whose text
        /// equals LetzteAeKST and selects it; if none matches, the spinner keeps the adapter's
        /// default position.
        /// </summary>
        private void AktKstListe( string sFilter = "")
        {
            string LetzteKostenstelle=KostData.GetEinstellung("LetzteAeKST");
            KostenstellenLVAdapter KstListe = new KostenstellenLVAdapter(this, sFilter, "");
            SpinKostenstelle.Adapter = KstListe;
            for (int i = 0; i < KstListe.Count; i++)
            {
                string s = KstListe.GetItem(i).ToString();
                if(LetzteKostenstelle == s)
                {
                    SpinKostenstelle.SetSelection(i);
                    break;
                }
            }
        }
    }
}
