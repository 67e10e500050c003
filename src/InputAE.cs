/*
 * Shows one barcode entry, chosen by the "Id" extra, so the user can type the EKEH and REZEH
 * quantities for it, and then hands it back to the calling screen. OnCreate loads the entry
 * through KostData.GetBarcode, fills the labels and sets which input gets focus or is disabled.
 * The save button parses both fields into the entry. SaveData then runs, either at once or after a
 * confirmation dialog when a quantity is above KostData.fGrenzwert. SaveData records the input
 * through KostData.NeueEingabe and finishes with Result.Ok.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using ZennoNor.KOST;

namespace ZennoNor
{
    [Activity(Label = "InputAE", WindowSoftInputMode = SoftInput.AdjustNothing)]
    public class InputAE : Activity
    {
        TextView TextEka;
        TextView TextAltBez;
        TextView TextEKEH;
        TextView TextRezeh;
        TextView TextDebug;
        EditText numEKEH;
        EditText numREZEH;
        Button btnSpeichern;
        clsBarcode myBC;
        /// <summary>
        /// Null when the caller sends no "BCunbekannt" extra, and then treated the same as empty by
        /// the check in OnCreate.
        /// </summary>
        private string BCunbekannt = "";
        private string AusScanString = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A missing "Id" extra falls back to 0, since -0 is just 0.
            int pos = Intent.GetIntExtra("Id", -0);
            BCunbekannt = Intent.GetStringExtra("BCunbekannt");
            AusScanString = Intent.GetStringExtra("Scanstring");

            SetContentView(Resource.Layout.InputAEView);
            TakeKeyEvents(true);

            TextEka = FindViewById<TextView>(Resource.Id.textView1);
            TextAltBez = FindViewById<TextView>(Resource.Id.textView12);
            TextEKEH = FindViewById<TextView>(Resource.Id.textView4);
            TextRezeh = FindViewById<TextView>(Resource.Id.textView6);
            TextDebug = FindViewById<TextView>(Resource.Id.textViewDebug);

            numEKEH = FindViewById<EditText>(Resource.Id.editViewMengeEKEH);
            numREZEH = FindViewById<EditText>(Resource.Id.editViewMengeREZEH);

            btnSpeichern = FindViewById<Button>(Resource.Id.btnSavenAE);
            btnSpeichern.Click += BtnSpeichern_Click;

            myBC = KostData.GetBarcode(pos);

            if (myBC != null)
            {
                TextEka.Text = myBC.EKA;
                TextAltBez.Text = myBC.AltBez;
                TextEKEH.Text = myBC.EEH();
                TextRezeh.Text = myBC.RMengeREH();

                if (myBC.Gruppe == 0)
                {
                    numEKEH.RequestFocus();
                }
                if (myBC.Gruppe == 1)
                {
                    numREZEH.RequestFocus();
                }

                // Locking a field applies only when BCunbekannt is empty and the KostData setting
                // is nonzero. Gruppe 0 keeps only EKEH editable and Gruppe 1 keeps only REZEH. Any
                // other Gruppe leaves both fields enabled and moves focus to neither.
                if (string.IsNullOrEmpty(BCunbekannt) && KostData.iEingabeNurInEinheit != 0)
                {
                    if (myBC.Gruppe == 0)
                    {
                        numREZEH.Enabled = false;
                    }
                    if (myBC.Gruppe == 1)
                    {
                        numEKEH.Enabled = false;
                    }
                }
            }
            else
            {
                TextEka.Text = KostData.myRes.GetText(Resource.String.FrmAE_MessText1) + " " + pos.ToString() + " " + KostData.myRes.GetText(Resource.String.FrmAE_MessText2);
            }
        }

        private void BtnSpeichern_Click(object sender, EventArgs e)
        {
            float Menge;
            Boolean bMengeGroesser = false;
            string MEKEH = numEKEH.Text;
            string MREZEH = numREZEH.Text;

            // Formatting zero with "#.0" gives just the current culture's decimal separator
            // followed by 0, for example ",0" under German settings. Either typed separator is
            // then turned into that one, so "1.5" becomes "1,5" and float.TryParse, which uses the
            // current culture, reads it as 1.5.
            string szSep = 0.ToString("#.0");

            if (szSep.StartsWith(","))
            {
                MEKEH = MEKEH.Replace(".", ",");
                MREZEH = MREZEH.Replace(".", ",");
            }
            else
            {
                MEKEH = MEKEH.Replace(",", ".");
                MREZEH = MREZEH.Replace(",", ".");
            }

            if (myBC != null)
            {
                // A field that fails to parse, such as an empty one, leaves that quantity on myBC
                // unchanged instead of setting it to zero.
                if (float.TryParse(MEKEH, out Menge))
                {
                    myBC.MengeEKEH = Menge;
                    if (Menge > KOST.KostData.fGrenzwert)
                    {
                        bMengeGroesser = true;
                    }
                }

                if (float.TryParse(MREZEH, out Menge))
                {
                    myBC.MengeREZEH = Menge;
                    if (Menge > KOST.KostData.fGrenzwert)
                    {
                        bMengeGroesser = true;
                    }
                }

                // Only a value strictly greater than fGrenzwert asks for confirmation. Cancel
                // closes the dialog and keeps the screen open with the quantities already written
                // to myBC.
                if (bMengeGroesser)
                {
                    AlertDialog.Builder output = new AlertDialog.Builder(this);
                    AlertDialog dialog = output.Create();
                    dialog.SetTitle(KOST.KostData.GetUIString(Resource.String.FrmAE_BestaetigeTitle) + " " + KOST.KostData.fGrenzwert.ToString() + ".");
                    dialog.SetMessage(KOST.KostData.GetUIString(Resource.String.FrmAE_BestaetigeText));
                    dialog.SetButton(KOST.KostData.GetUIString(Resource.String.btnOkText), SaveData);
                    dialog.SetButton2(KOST.KostData.GetUIString(Resource.String.btnCancelText), (c, args) => { });
                    dialog.Show();
                }
                else
                {
                    SaveData(null, null);
                }
            }
        }

        private void SaveData(Object sender, EventArgs e)
        {
            int i;
            Intent result1;

            i = KOST.KostData.NeueEingabe(myBC, BCunbekannt);

            // A null AusScanString, from a missing extra, is not equal to "", so that case takes
            // the MainActivity branch.
            if (AusScanString == "")
            {
                result1 = new Intent(this, typeof(BarcodeListe));
            }
            else
            {
                result1 = new Intent(this, typeof(MainActivity));
            }

            result1.PutExtra("InputOK", i.ToString()); //für Speicherbestätigung an MainActivity weitergeben
            SetResult(Result.Ok, result1);

            Finish();
        }
    }
}
