/*
 * Shows a search box above a list of three fixed sample entries; every search and list event only
 * pops up a toast, e.g. tapping the second row shows "OK: 1" because positions count from zero.
 * OnCreate fills the list once through STDListeSetzen and then wires the handlers.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace ZennoNor
{
    [Activity(Label = "SearchSTD")]
    public class SearchSTD : Activity
    {
        SearchView STDSearch;
        ListView STDList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchSTD);

            STDSearch = FindViewById<SearchView>(Resource.Id.searchSTD);
            STDList = FindViewById<ListView>(Resource.Id.listSTD);

            STDSearch.SearchClick += STDSearch_SearchClick;
            STDSearch.Close += STDSearch_Close;
            // STDSearch_Click takes plain EventArgs, which the submit event's handler type accepts
            // through delegate parameter contravariance.
            STDSearch.QueryTextSubmit += STDSearch_Click;
            STDList.ItemClick += STDList_ItemClick;

            STDListeSetzen("");
        }

        private void STDSearch_Click(object sender, System.EventArgs e)
        {
            Toast.MakeText(this, "Suche: "+STDSearch.Query, ToastLength.Short).Show();
        }

        private void STDSearch_Close(object sender, SearchView.CloseEventArgs e)
        {
            Toast.MakeText(this, "Suche: Close", ToastLength.Short).Show();
        }

        private void STDList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Toast.MakeText(this, "OK: "+e.Position.ToString(), ToastLength.Short).Show();
        }

        private void STDSearch_SearchClick(object sender, System.EventArgs e)
        {
            Toast.MakeText(this, "Suche: Start", ToastLength.Short).Show();
        }

        private void STDListeSetzen(string Filter)
        {
            // Each string is shown in the platform's single-line list item layout.
            var STDListItems = new string[] {"Erster Eintrag","Zweiter Eintrag","Dritter Eintrag"};
            var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, STDListItems);
            STDList.Adapter = adapter;
        }
    }
}
