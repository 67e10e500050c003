/*
 * Lists the recorded capture sessions and offers actions on them. OnCreate optionally runs
 * database maintenance when KostData.iWartungKill35 is 1, logging how many old bookings were
 * removed, and then binds the list through AktEListe. A tap remembers the row id in TappedEId and
 * shows a popup menu. The popup handler reads that id to open Verlauf, delete, continue or
 * re-transfer the session, with a confirmation dialog for the last three. A long press opens
 * Verlauf for the row directly. The options menu offers deleting all sessions.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ZennoNor
{
    [Activity(Label = "@string/Erfassungen")]
    public class Erfassungen : Activity
    {
        Toolbar ErfassungenToolbar;
        ListView LVErfassungen;
        PopupMenu myMenu;
        TextView txtTitel;
        /// <summary>
        /// Stays -1 until a row is tapped; ItemClick sets it before showing the popup. The popup
        /// handler and the dialog lambdas read it when the button is pressed, not when the dialog
        /// was built.
        /// </summary>
        int TappedEId = -1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.Erfassungen);

            ErfassungenToolbar = FindViewById<Toolbar>(Resource.Id.ErfassungenToolbar);
            txtTitel = FindViewById<TextView>(Resource.Id.txtTitelE);
            SetActionBar(ErfassungenToolbar);

            LVErfassungen = FindViewById<ListView>(Resource.Id.LVErfassungen);
            LVErfassungen.ItemLongClick+=LVErfassungen_ItemLongClick;
            LVErfassungen.ItemClick+=LVErfassungen_ItemClick;

            // Maintenance runs on every creation of this activity while the setting is 1; only a
            // positive count is written to the log.
            if (KOST.KostData.iWartungKill35==1)
            {
                int istok = KOST.KostData.DatabaseWartung();
                if (istok > 0)
                {
                    KOST.KostData.Writelog(istok.ToString() + " " + KOST.KostData.GetUIString(Resource.String.altebuchungengelöscht), "L", 0, "");
                }

            }
            AktEListe();

        }

        private void MyMenu_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            // The menu ids are checked one after another; each branch only reacts to its own item.
            if (e.Item.ItemId == Resource.Id.menu_auszaehlung)  // auszaehlung
            {
                Intent ActiveIntent = new Intent(this, typeof(Verlauf));
                // Same extras as the long-press path: VoS 0, the session id and its info text.
                ActiveIntent.PutExtra("VoS", 0);
                ActiveIntent.PutExtra("EId", TappedEId);
                ActiveIntent.PutExtra("Info", KOST.KostData.ErfInfo(TappedEId));
                this.StartActivity(ActiveIntent);
            }

            if (e.Item.ItemId == Resource.Id.menu_ditchErfass)  // löschen
            {
                RunOnUiThread(() =>
                {

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    AlertDialog alertdialog = alert.Create();
                    alertdialog.SetTitle(KOST.KostData.myRes.GetText(Resource.String.Löschen));
                    alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.ErfLöschenDaten));
                    alertdialog.SetButton(KOST.KostData.myRes.GetText(Resource.String.EntryDelete), (c, ev) =>
                    {
                        // The list is rebuilt after deleting so the removed session disappears.
                        KOST.KostData.KillErfassung(TappedEId);
                        AktEListe();
                    });
                    alertdialog.SetButton2(KOST.KostData.myRes.GetText(Resource.String.EntryNoDelete), (c, ev) => { return; });
                    alertdialog.Show();
                });
            }

            if (e.Item.ItemId == Resource.Id.menu_continue)  // weiterführen
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    AlertDialog alertdialog = alert.Create();
                    alertdialog.SetTitle(KOST.KostData.myRes.GetText(Resource.String.Löschen));
                    alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.ErfFortsetzenDaten));
                    alertdialog.SetButton(KOST.KostData.myRes.GetText(Resource.String.EntryDelete), (c, ev) =>
                    {
                        // After continuing, this list closes itself instead of refreshing.
                        KOST.KostData.ContinueErfassung(TappedEId);
                        Finish();
                    });
                    alertdialog.SetButton2(KOST.KostData.myRes.GetText(Resource.String.EntryNoDelete), (c, ev) => { return; });
                    alertdialog.Show();
                });
            }

            if (e.Item.ItemId == Resource.Id.menu_transfer)  // item_transfer
            {
                RunOnUiThread(() =>
                {

                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    AlertDialog alertdialog = alert.Create();
                    alertdialog.SetTitle(KOST.KostData.myRes.GetText(Resource.String.Löschen));

                    // TransferInAktPer decides the dialog's shape: true adds a confirm button that
                    // re-transfers and closes the list. False shows only the message and the
                    // cancel button.
                    if (KOST.KostData.TransferInAktPer(TappedEId))
                    {
                        alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.ErfÜbertragenDaten));
                        alertdialog.SetButton(KOST.KostData.myRes.GetText(Resource.String.EntryDelete), (c, ev) =>
                        {
                            KOST.KostData.TransferAgainErfassung(TappedEId);
                            Finish();
                        });

                    }
                    else
                    {
                        alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.ErfÜbertragNichtPossible));
                    }

                    alertdialog.SetButton2(KOST.KostData.myRes.GetText(Resource.String.EntryNoDelete), (c, ev) => { return; });
                    alertdialog.Show();
                });
            }
        }

        private void LVErfassungen_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

             // The adapter's long row id is formatted as text and passed to KostData.CI; the
             // result becomes the remembered id.
             int iID = KOST.KostData.CI($"{LVErfassungen.GetItemIdAtPosition(e.Position)}");
            TappedEId = iID;

            // A new popup is created for each tap, anchored to the tapped row's view.
            myMenu = new PopupMenu(this, e.View);
            myMenu.Inflate(Resource.Menu.ErfListeActionmenu);
            myMenu.MenuItemClick += MyMenu_MenuItemClick;
            myMenu.Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.ActionErfassungmenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Resource.Id.menu_ErfDelete) // alle löschen
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    AlertDialog alertdialog = alert.Create();
                    alertdialog.SetTitle(KOST.KostData.myRes.GetText(Resource.String.Löschen));
                    alertdialog.SetMessage(KOST.KostData.myRes.GetText(Resource.String.ErfAlleLöschenDaten));
                    alertdialog.SetButton(KOST.KostData.myRes.GetText(Resource.String.EntryDelete), (c, ev) =>
                    {
                        // KillErfassung receives -1 here, whereas single deletions pass TappedEId.
                        KOST.KostData.KillErfassung(-1);
                        AktEListe();
                    });
                    alertdialog.SetButton2(KOST.KostData.myRes.GetText(Resource.String.EntryNoDelete), (c, ev) => { return; });
                    alertdialog.Show();
                });
                // This refresh runs right after the dialog is shown, before the user answers; the
                // refresh that reflects the deletion is the one inside the confirm handler.
                AktEListe();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void LVErfassungen_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // Long press computes its own id and leaves TappedEId unchanged.
            int iID = KOST.KostData.CI($"{LVErfassungen.GetItemIdAtPosition(e.Position)}");

            Intent ActiveIntent = new Intent(this, typeof(Verlauf));
            ActiveIntent.PutExtra("VoS", 0);
            ActiveIntent.PutExtra("EId", iID);
            ActiveIntent.PutExtra("Info", KOST.KostData.ErfInfo(iID));
            this.StartActivity(ActiveIntent);

        }

        /// <summary>
        /// Each refresh replaces the adapter with a newly built one and keeps single-choice
        /// selection.
        /// </summary>
        private void AktEListe()
        {
            KOST.ErfassungenLVAdapter adapter = new KOST.ErfassungenLVAdapter(this);
            LVErfassungen.Adapter = adapter;
            LVErfassungen.ChoiceMode = Android.Widget.ChoiceMode.Single;
        }
    }
}
