/*
 * Edits the two quantities of one stored entry, identified by the "EDId" extra. OnCreate loads the
 * entry through KostData.GetInput, fills the labels and number fields, and focuses a field
 * according to Gruppe. It makes the screen read-only when the entry is already transferred or
 * cannot be found. Saving parses both fields, builds a display text and hands everything to
 * KostData.UpdateEingabe. Deleting goes through a confirmation dialog from the options menu and
 * calls KostData.KillEntry. Both paths set an Ok result and finish.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using static Android.App.ActionBar;

namespace ZennoNor
{
    [Activity(Label = "@string/EditAETitel")]
    public class EditAE : Activity
    {
        Toolbar EditAEToolbar;
        TextView TextEka;
        TextView TextAltBez;
        TextView TextEKEH;
        TextView TextRezeh;
        TextView TextDebug;

        EditText numEKEH;
        EditText numREZEH;

        Button btnSpeichern;
        Button btnKill;

        /// <summary>
        /// Falls back to 0 when the starting intent carries no "EDId".
        /// </summary>
        int EDId;

        /// <summary>
        /// Null when GetInput finds nothing; the save button is then disabled, which keeps
        /// BtnSpeichern_Click from touching it.
        /// </summary>
        KOST.clsBarcode myBC;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            EDId = Intent.GetIntExtra("EDId", 0);

            // Create your application here
            SetContentView(Resource.Layout.EditAE);
            EditAEToolbar = FindViewById<Toolbar>(Resource.Id.EditAEToolbar);
            SetActionBar(EditAEToolbar);

            TextEka = FindViewById<TextView>(Resource.Id.TextEKA);
            TextAltBez = FindViewById<TextView>(Resource.Id.TextAltBez);
            TextEKEH = FindViewById<TextView>(Resource.Id.TextEKEH);
            TextRezeh = FindViewById<TextView>(Resource.Id.TextREZEH);
            TextDebug = FindViewById<TextView>(Resource.Id.TextDebug);

            numEKEH = FindViewById<EditText>(Resource.Id.numEKEH);
            numREZEH = FindViewById<EditText>(Resource.Id.numREZEH);

            btnSpeichern = FindViewById<Button>(Resource.Id.btnSpeichern);
            btnSpeichern.Click += BtnSpeichern_Click;
            btnKill = FindViewById<Button>(Resource.Id.btnKill);
            btnKill.Click += BtnKill_Click;
            btnKill.Enabled = false;

            myBC = KOST.KostData.GetInput(EDId);
            if (myBC != null)
            {
                TextEka.Text = myBC.EKA;
                TextAltBez.Text = myBC.AltBez;
                TextEKEH.Text = myBC.EEH();
                TextRezeh.Text = myBC.REH();

                numEKEH.Text = myBC.MengeEKEH.ToString();
                numREZEH.Text = myBC.MengeREZEH.ToString();

                // Gruppe 1 puts the cursor in the EKEH field and 0 in the REZEH field; any other
                // value leaves the default focus.
                if (myBC.Gruppe == 1)
                {
                    numEKEH.RequestFocus();
                }
                if (myBC.Gruppe == 0)
                {
                    numREZEH.RequestFocus();
                }
                // Entries with Uebertragen above zero are shown but can no longer be saved or
                // deleted from the buttons.
                if (myBC.Uebertragen > 0)
                {
                    TextDebug.Text = KOST.KostData.myRes.GetText(Resource.String.EintragUebertragen);
                    btnSpeichern.Enabled = false;
                    btnKill.Enabled = false;
                    return;
                }
            }
            else
            {
                // Message is the id-error text, the id, a space and the not-found text, for
                // example with EDId 17 the id 17 appears between the two texts.
                TextDebug.Text = KOST.KostData.myRes.GetText(Resource.String.ArtikelIdFehler) + EDId.ToString() + " " + KOST.KostData.myRes.GetText(Resource.String.ArtikelNichtGefunden);
                btnSpeichern.Enabled = false;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.actionmenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // Deletion only happens in the "yes" handler; the activity then returns Ok and closes.
            if (id == Resource.Id.menu_quit) // Kost löschen
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                AlertDialog alertdialog = alert.Create();
                alertdialog.SetTitle(KOST.KostData.myRes.GetText(Resource.String.EintragLoeschenFrage));
                alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.EintragNichtWiederherstellbar));
                alertdialog.SetButton(KOST.KostData.myRes.GetText(Resource.String.EintragLoeschenJa), (c, ev) =>
                {
                    KOST.KostData.KillEntry(EDId);
                    Intent sendback = new Intent(this, typeof(Verlauf));
                    SetResult(Result.Ok, sendback);
                    Finish();
                });
                // The "no" button just dismisses the dialog and leaves the entry untouched.
                alertdialog.SetButton2(KOST.KostData.myRes.GetText(Resource.String.EintragLoeschenNein), (c, ev) => { return; });
                alertdialog.Show();
                return true;
            }
            else
            {
                // Other menu items are reported as not handled.
                return false;
            }
        }

        private void BtnKill_Click(object sender, EventArgs e)
        {
            KOST.KostData.KillEntry(EDId);
            Intent sendback = new Intent(this, typeof(Verlauf));
            SetResult(Result.Ok, sendback);
            Finish();
        }

        private void BtnSpeichern_Click(object sender, EventArgs e)
        {
            float MengeEKEH = 0;
            float MengeREZEH = 0;

            string s1 = numEKEH.Text;
            string s2 = numREZEH.Text;
            // The "#" drops the leading zero, so this yields ".0" or ",0" depending on the current
            // culture's decimal separator. Both inputs are rewritten to that separator, so "1.5"
            // and "1,5" each parse as one and a half.
            string sd = (0.0).ToString("#.0");
            if (sd.StartsWith(","))
            {
                s1 = s1.Replace(".", ",");
                s2 = s2.Replace(".", ",");
            }
            else
            {
                s1 = s1.Replace(",", ".");
                s2 = s2.Replace(",", ".");
            }

            // Resetting first means an empty or unparsable field stores zero instead of the old
            // quantity.
            myBC.MengeEKEH = 0;
            myBC.MengeREZEH = 0;

            // TryParse also sets the out value to 0 on failure, so the locals passed to
            // UpdateEingabe match the fields on myBC.
            if (float.TryParse(s1, out MengeEKEH))
            {
                myBC.MengeEKEH = MengeEKEH;
            }
            if (float.TryParse(s2, out MengeREZEH))
            {
                myBC.MengeREZEH = MengeREZEH;
            }

            // Example: EKEH 2 and REZEH 0.5 give "2 " + EEH + " " + " + " + "0.5 " + REH + " ",
            // with culture-dependent number formatting. Both quantities zero leave the text empty.
            string EAnzeige = "";
            if (myBC.MengeEKEH != 0)
            {
                EAnzeige = myBC.MengeEKEH.ToString() + " " + myBC.EEH() + " ";
            }
            if (myBC.MengeREZEH != 0)
            {
                if (EAnzeige.Length > 0)
                {
                    EAnzeige += " + ";
                }
                EAnzeige += myBC.MengeREZEH.ToString() + " " + myBC.REH() + " ";
            }

            // Name and barcode are passed on unchanged from the loaded entry.
            KOST.KostData.UpdateEingabe(EDId, MengeEKEH, MengeREZEH, myBC.Bezeichnung, myBC.Barcode, EAnzeige);
            Intent sendback = new Intent(this, typeof(Verlauf));
            SetResult(Result.Ok, sendback);
            Finish();
        }
    }
}
