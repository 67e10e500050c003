/*
 * Lists cost centers through a KostenstellenLVAdapter that is built from a search filter and the
 * "VonKST" extra. Submitting a search rebuilds the list with the query, and closing the search
 * view rebuilds it without one. A long press returns the chosen row's code to the caller as
 * "KSCode2" and finishes. A normal tap only shows a toast with the row position.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Xamarin.Essentials;

namespace ZennoNor
{
    [Activity(Label = "Kostenstellen")]
    public class Kostenstellen : Activity
    {
        SearchView Search1;
        ListView LV1;
        private string sKST = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Null if the caller sends no "VonKST" extra, and passed on to every adapter as it is.
            sKST = Intent.GetStringExtra("VonKST");

            SetContentView(Resource.Layout.Kostenstellen);

            Search1= (SearchView)FindViewById(Resource.Id.searchView1); 
            Search1.QueryTextSubmit += Search1_QueryTextSubmit;
            Search1.Close += Search1_Close;

            LV1 = (ListView)FindViewById(Resource.Id.listViewKST);
            LV1.ItemClick += LV1_ItemClick;
            LV1.ItemLongClick += LV1_ItemLongClick;

            AktKstListe();
        }

        private void LV1_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            string sKostCode;
            Intent result1;

            // The lookup uses the adapter's row id, not the list position, so it depends on the
            // ids the adapter reports.
            sKostCode = KOST.KostData.KostenstellenCode(e.Id);

            result1 = new Intent(this, typeof(SaveAE));
            result1.PutExtra("KSCode2", sKostCode);
            SetResult(Result.Ok, result1);

            Finish();
        }

        private void Search1_Close(object sender, SearchView.CloseEventArgs e)
        {
            AktKstListe();
        }

        private void Search1_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            AktKstListe(e.Query);
        }

        private void LV1_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Toast.MakeText(this, $"ListView Item: {e.Position}", ToastLength.Short).Show();
        }

        /// <summary>
        /// Each refresh replaces the adapter with a new one rather than filtering the current one.
        /// The default empty filter is the unfiltered list.
        /// </summary>
        private void AktKstListe(string sFilter = "")
        {
            KOST.KostenstellenLVAdapter mlvKST = new KOST.KostenstellenLVAdapter(this, sFilter, sKST);
            LV1.Adapter = mlvKST;
        }
    }
}
