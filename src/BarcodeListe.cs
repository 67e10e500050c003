/*
 * Shows a searchable list of barcode entries and hands the outcome of an edit screen back to its
 * caller. OnCreate reads the optional "BCunbekannt" extra, wires the search view and the list, and
 * fills the list through AktBCListe. Submitting a query rebuilds the list with that filter, and
 * closing the search rebuilds it unfiltered. A long press opens InputAE for the row. When InputAE
 * returns Ok, the activity either stays open for continuous scanning or forwards "InputOK" to its
 * own caller and finishes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static Android.App.ActionBar;

namespace ZennoNor
{
    [Activity(Label = "@string/TxtBarcodeListe")]
    public class BarcodeListe : Activity
    {
        /// <summary>
        /// GetStringExtra in OnCreate overwrites this default and yields null when the extra is
        /// absent; null versus non-null is the only distinction used below.
        /// </summary>
        string BCunbekannt = "";
        SearchView BCSearch;
        ListView BCList;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.BarcodeListe);
            BCunbekannt = Intent.GetStringExtra("BCunbekannt");
            BCSearch = FindViewById<SearchView>(Resource.Id.BCSearch);
            BCList = FindViewById<ListView>(Resource.Id.BCList);

            BCSearch.QueryTextSubmit += BCSearch_QueryTextSubmit;
            BCSearch.Close += BCSearch_Close;

            BCList.ItemLongClick += BCList_ItemLongClick;
            AktBCListe();
            BCSearch.RequestFocus();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {
                // Any nonzero continuous-scan setting keeps this list open after a successful
                // edit, so the next code can be searched straight away.
                if (KOST.KostData.iContinuousScan != 0)
                {
                    BCSearch.RequestFocus();
                    return; // nicht verlassen
                }

                // The InputOK value from InputAE is passed back unchanged as this activity's own
                // Ok result.
                string InputOK = data.GetStringExtra("InputOK");
                Intent sendback = new Intent(this, typeof(MainActivity));
                sendback.PutExtra("InputOK", InputOK);
                SetResult(Result.Ok, sendback);
                this.Finish();
            }
        }

        private void BCList_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e) // Kost bearbeiten
        {
            Intent InputIntent = new Intent(this, typeof(InputAE));
            // The adapter's row id is a long and is narrowed to int for InputAE.
            InputIntent.PutExtra("Id", (int)e.Id);
            // InputAE only receives BCunbekannt when this activity was started with it.
            if (BCunbekannt != null)
            {
                InputIntent.PutExtra("BCunbekannt", BCunbekannt);
            }
            // OnActivityResult does not check the request code, so any Ok result from this launch
            // is handled there.
            StartActivityForResult(InputIntent, 0);
        }

        private void BCSearch_Close(object sender, SearchView.CloseEventArgs e)
        {
            AktBCListe("");
        }

        private void BCSearch_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            AktBCListe(e.Query);
        }

        /// <summary>
        /// Builds a fresh adapter on each call rather than filtering the existing one; bNew is true
        /// exactly when BCunbekannt was supplied.
        /// </summary>
        private void AktBCListe(string sFilter = "")
        {
            bool bNew = BCunbekannt != null;
            KOST.BarcodeListeAdapter adapter = new KOST.BarcodeListeAdapter(this, sFilter, bNew);
            BCList.Adapter = adapter;
        }
    }
}
