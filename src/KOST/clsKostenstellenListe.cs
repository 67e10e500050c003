/*
 * Loads cost centres from the SQLite Kostenstellen table into a list adapter for an Android list.
 * The list is narrowed by the user's UserKostenstellen setting, an optional name filter and one
 * excluded code. FillListe runs in both constructors and can be called again to reload. It
 * rebuilds the list that Count, GetItem, GetItemId and GetView then read by position. A synthetic
 * HAUPTLAGER entry with KId 0 may be placed at the top, outside the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Mono.Data.Sqlite;

using ZennoNor.KostWebService;

namespace ZennoNor.KOST
{
    class clsKostenstellenListe
    {
        public int KId { get; set; }
        public string KSCode { get; set; }
        public string Bezeichnung { get; set; }
        public string AngelegtAm { get; set; }
        public string BearbeitetAm { get; set; }
    }
    class KostenstellenLVAdapter : BaseAdapter
    {
        // Liste von clsKostenstellenListe
        List<clsKostenstellenListe> KostenstellenListe = new List<clsKostenstellenListe>();

        Activity _Activity;

        public KostenstellenLVAdapter(Activity activity)
        {
            _Activity = activity;
            FillListe("", "");
        }
        public KostenstellenLVAdapter(Activity activity, string sFilter, string AusserKST)
        {
            _Activity = activity;
            FillListe(sFilter, AusserKST);
        }

        /// <summary>
        /// sFilter matches anywhere inside Bezeichnung, and AusserKST drops the row whose KSCode
        /// equals it exactly. Neither of them applies to the synthetic HAUPTLAGER entry.
        /// </summary>
        public void FillListe(string sFilter = "", string AusserKST = "")
        {
            string _sUserKostenstellen = KostData.GetEinstellung("UserKostenstellen");
            string sWhere = " WHERE (1=1)";
            string[] _KSCodes = new string[0];
            // A setting such as "K1,K2" becomes WHERE KSCode IN (@KS0,@KS1), with one parameter
            // per code. An empty setting, or one starting with ALLEKST or ALLEOHL, keeps WHERE
            // (1=1), so every row loads. Codes are not trimmed, so "K1, K2" looks for " K2" with
            // the space.
            if (_sUserKostenstellen != "" && !_sUserKostenstellen.StartsWith("ALLEKST") && !_sUserKostenstellen.StartsWith("ALLEOHL"))
            {
                _KSCodes = _sUserKostenstellen.Split(',');
                string[] _KSParameter = new string[_KSCodes.Length];
                for (int i = 0; i < _KSCodes.Length; i++) { _KSParameter[i] = "@KS" + i; }
                sWhere = " WHERE KSCode IN (" + string.Join(",", _KSParameter) + ")";
            }

            KostenstellenListe.Clear();

            // A setting such as "HAUPTLAGER,K1" adds this entry and, by the branch above, also
            // limits the query to the codes HAUPTLAGER and K1. The entry is added before the
            // database check, so it appears even with no open database. It stays first because the
            // query rows are appended after it.
            if (_sUserKostenstellen.StartsWith("ALLEKST") || _sUserKostenstellen.StartsWith("HAUPTLAGER"))
            {
                KostenstellenListe.Add(new clsKostenstellenListe()
                {
                    KId = 0,
                    KSCode = "HAUPTLAGER",
                    Bezeichnung = "Hauptlager",
                    BearbeitetAm = System.DateTime.Now.ToString(),
                    AngelegtAm = System.DateTime.Now.ToString()
                });
            }

            if (!KostData.DatabaseOpen)
            {
                return;
            }

            SqliteCommand _SqlSC = new SqliteCommand(KostData.sql_con);
            _SqlSC.CommandText = "SELECT KId, KSCode, Bezeichnung, AngelegtAm, BearbeitetAm FROM Kostenstellen" + sWhere;
            // Parameter names are built with the same index as the placeholders above, so @KS0
            // gets the first code.
            for (int i = 0; i < _KSCodes.Length; i++) { _SqlSC.Parameters.AddWithValue("@KS" + i, _KSCodes[i]); }
            if (sFilter != "")
            {
                // The filter clause is appended to whichever WHERE was chosen, and it has to come
                // before ORDER BY.
                _SqlSC.CommandText += " AND (Bezeichnung LIKE @Filter)";
                _SqlSC.Parameters.AddWithValue("@Filter", "%" + sFilter + "%");
            }
            _SqlSC.CommandText += " ORDER BY Bezeichnung";

            SqliteDataReader _DatenLesen = _SqlSC.ExecuteReader();
            while (_DatenLesen.Read())
            {

                bool _Add = true;

                // The exclusion is done in code on column 1 (KSCode), not in SQL.
                if (AusserKST != "")
                {
                    _Add = KostData.GetDRString(_DatenLesen, 1) != AusserKST;
                }


                if (_Add)
                {
                    clsKostenstellenListe tmpKST = new clsKostenstellenListe();
                    tmpKST.KId = KostData.GetDRInt(_DatenLesen, 0);
                    tmpKST.KSCode = KostData.GetDRString(_DatenLesen, 1);
                    tmpKST.Bezeichnung = KostData.GetDRString(_DatenLesen, 2);
                    tmpKST.AngelegtAm = KostData.GetDRString(_DatenLesen, 3);
                    tmpKST.BearbeitetAm = KostData.GetDRString(_DatenLesen, 4);

                    KostenstellenListe.Add(tmpKST);
                }

            }
            _DatenLesen.Close();
            _SqlSC.Dispose();
        }

        //implement the properties and mehod from binding
        public override int Count
        {
            get { return KostenstellenListe.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the code rather than the row, so the HAUPTLAGER entry yields "HAUPTLAGER".
            return KostenstellenListe[position].KSCode;
        }

        public override long GetItemId(int position)
        {
            // The HAUPTLAGER entry gives 0 here.
            return KostenstellenListe[position].KId;
        }

        public override View GetView(
           int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused when one is given; otherwise rowlistkostenstellen is
            // inflated without attaching it to parent.
            View _view = convertView ?? _Activity.LayoutInflater.Inflate(Resource.Layout.rowlistkostenstellen, parent, false);

            TextView tViewKST;
            tViewKST = (TextView) _view.FindViewById(Resource.Id.textViewKosKst);
            // The HAUPTLAGER row shows no code; its text is cleared because views are recycled.
            if (KostenstellenListe[position].KSCode != "HAUPTLAGER")
            {
                tViewKST.Text = KostenstellenListe[position].KSCode;
            }
            else
            {
                tViewKST.Text = "";
            }
            
            TextView tViewBez = (TextView)_view.FindViewById(Resource.Id.textViewKosBe);
            tViewBez.Text = KostenstellenListe[position].Bezeichnung;
            return _view;

        }
    }
}
