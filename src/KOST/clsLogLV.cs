/*
 * Shows entries of the SQLite Log table in an Android list, newest first, coloured by their
 * one-letter Art. FillListe reads the table with SQL conditions that follow the KostData display
 * switches iAnzeigeLogging and iAnzeigeWEB. AddListenEintrag puts new entries at the top of the
 * same in-memory list under the same rule, without writing to the table. GetItem packs Art, Id and
 * Text2 into one string for the caller, and GetItemId gives the stored LId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Mono.Data.Sqlite;

namespace ZennoNor.KOST
{
    class LogLV
    {
        public int LId { get; set; }
        public string Art { get; set; }
        public string Text { get; set; }
        public DateTime Datum { get; set; }
        public int Id { get; set; }
        public string Text2 { get; set; }
    }
    public class LogLVAdapter : BaseAdapter
    {
        List<LogLV> LogLVListe = new List<LogLV>();

        Activity _activity;

        public LogLVAdapter(Activity activity)
        {
            _activity = activity;
            FillListe();
        }

        /// <summary>
        /// Stored rows are shown by the rule of AddListenEintrag: "L" and "W" rows only while their
        /// display is switched on, every other Art always.
        /// </summary>
        public void FillListe(string sFilter = "")
        {
            // The list is cleared before the open check, so a closed database leaves an empty
            // list.
            LogLVListe.Clear();

            if (!KostData.DatabaseOpen) { return; }

            string sWhere = " WHERE (1=1) ";

            // A switch value of 0 hides that Art; any other value shows it.
            if (KostData.iAnzeigeLogging == 0) { sWhere += " AND (Art<>'L') "; }
            if (KostData.iAnzeigeWEB == 0) { sWhere += " AND (Art<>'W') "; }
            if (sFilter != "") { sWhere += " AND Text LIKE @Filter"; }

            SqliteCommand _SqlSC = new SqliteCommand(KostData.sql_con);
            // Newest first, which matches AddListenEintrag inserting at index 0.
            _SqlSC.CommandText = "SELECT LId, Art, Text, Id, Text2, AngelegtAm FROM Log" + sWhere + " ORDER BY AngelegtAm DESC ";
            if (sFilter != "") { _SqlSC.Parameters.AddWithValue("@Filter", "%" + sFilter + "%"); }

            SqliteDataReader _DatenLesen = _SqlSC.ExecuteReader();
            while (_DatenLesen.Read())
            {
                // Columns are read by position in SELECT order, so Datum comes from AngelegtAm at
                // index 5 even though Datum is declared before Id and Text2.
                LogLVListe.Add(new LogLV()
                {
                    LId = KostData.GetDRInt(_DatenLesen, 0),
                    Art = _DatenLesen.GetString(1),
                    Text = _DatenLesen.GetString(2),
                    Id = _DatenLesen.GetInt32(3),
                    Text2 = _DatenLesen.GetString(4),
                    Datum = _DatenLesen.GetDateTime(5)
                });
            }

            _DatenLesen.Close();
        }

        public void AddListenEintrag(string Art, string Text1, int Id, string Text2="")
        {
            // Same switches as FillListe, so a hidden Art is neither loaded nor added live.
            if (Art == "L" &&  KostData.iAnzeigeLogging == 0) { return; }
            if (Art == "W" && KostData.iAnzeigeWEB == 0) { return; }

            // LId stays 0 because the entry comes from the arguments, not from a table row.
            // GetItemId therefore returns 0 for it until FillListe reloads.
            LogLVListe.Insert(0, new LogLV()
            {
                Art = Art,
                Text = Text1,
                Id = Id,
                Text2 = Text2,
                Datum = System.DateTime.Now
            });

            // Makes the bound list redraw with the new first row.
            this.NotifyDataSetChanged();
        }

        //implement the properties and mehod from binding
        public override int Count
        {
            get { return LogLVListe.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Art "S", Id 12 and Text2 "x" give "S|12|x". An empty Text2 leaves a trailing "|".
            string value = LogLVListe[position].Art + "|" + LogLVListe[position].Id.ToString() + "|" + LogLVListe[position].Text2;
            return value;
        }

        public override long GetItemId(int position)
        {
            return LogLVListe[position].LId;
        }

        public override View GetView(
           int position, View convertView, ViewGroup parent)
        {
            View _view = convertView ?? _activity.LayoutInflater.Inflate(
                    Resource.Layout.rowloglv, parent, false);

            TextView txtValue1 = (TextView)_view.FindViewById(Resource.Id.txtListTxt);
            txtValue1.Text = LogLVListe[position].Text;

            switch (LogLVListe[position].Art)
            {
                case "L":
                    _view.SetBackgroundColor(Android.Graphics.Color.LightYellow);
                    break;
                case "S":
                    // For Art "S" the Id picks the colour: 0 gives sky blue, and any other value
                    // gives lawn green.
                    if (LogLVListe[position].Id == 0)
                    {
                        _view.SetBackgroundColor(Android.Graphics.Color.LightSkyBlue);
                    }
                    else
                    {
                        _view.SetBackgroundColor(Android.Graphics.Color.LawnGreen);
                    }
                    break;
                case "C":
                    _view.SetBackgroundColor(Android.Graphics.Color.LightGreen);
                    break;
                case "W":
                    _view.SetBackgroundColor(Android.Graphics.Color.LightSeaGreen);
                    break;
                case "E":
                    _view.SetBackgroundColor(Android.Graphics.Color.IndianRed);
                    break;
            }

            return _view;
        }
    }
}
