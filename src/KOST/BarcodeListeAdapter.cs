/*
 * Loads entries from the Stammdaten table and the EkaOB entries that have no barcode into an
 * in-memory list, and feeds that list to an Android list view. FillListe rebuilds the list on the
 * shared KostData connection. Both constructors call it, and it can be called again later to apply
 * a new filter. Row ids encode the source table, and each row shows its name plus any differing
 * alternate name.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoNor.KOST
{
    /// <summary>
    /// Liste der Stammdaten und EKA-Basisstämme, um nach einem Barcode zu suchen
    /// </summary>
    class BarcodeListeAdapter: BaseAdapter
    {
        Activity _activity;
        List<clsBarcode> BarcodeListe = new List<clsBarcode>();

        public BarcodeListeAdapter(Activity activity)
        {
            _activity = activity;
            FillListe("", false);
        }
        public BarcodeListeAdapter(Activity activity, string sFilter="", bool bNurEka=false)
        {
            _activity = activity;
            FillListe(sFilter, bNurEka);
        }
        /// <summary>
        /// Fuellt die Liste mit allen Stämmen und EKA-Basisstämmen ohne barcode
        /// </summary>
        public void FillListe(string sFilter = "", bool bNurEka = false)
        {
            BarcodeListe.Clear();
            // When the database is closed the list stays empty, so Count returns 0.
            if (!KostData.DatabaseOpen) return;
            SqliteCommand cmd = new SqliteCommand(KostData.sql_con);

            string cond = "";
            // The PaNr=0 condition narrows only the Stammdaten half of the union; EkaOB rows are
            // not affected.
            if (bNurEka) cond = " AND (PaNr=0) ";
            // Quotes are stripped before the filter is wrapped in % wildcards, so a filter of
            // O'Brien matches a stored OBrien.
            sFilter = sFilter.Replace("'","");
            cmd.CommandText = "SELECT SId, 0 as EkaID, Barcode, EKA, ALTBEZ, EKEH, '' AS IDCode FROM Stammdaten WHERE (Gruppe<2) " + cond;
            if (sFilter != "") cmd.CommandText += "AND (EKA LIKE @filter OR ALTBEZ LIKE @filter)";
            // Both halves return the same seven columns in the same order, which the reader
            // indexes 0 to 6 below rely on; UNION also drops identical rows.
            cmd.CommandText += " UNION ";
            cmd.CommandText += "SELECT 0 AS SId, EkaId, '' AS Barcode, Bezeichnung AS EKA, altBez AS ALTBEZ, EKEH || '=' || RMenge || '*' || REZEH AS EKEH, Code AS IDCode FROM EkaOB WHERE (Barcode Is Null) ";
            if (sFilter != "") cmd.CommandText += "AND (Bezeichnung LIKE @filter OR ALTBEZ LIKE @filter) ";
            // This ORDER BY sorts the combined result of both SELECTs.
            cmd.CommandText += " ORDER BY EKA, ALTBEZ";
            if (sFilter != "") cmd.Parameters.AddWithValue("@filter", "%" + sFilter + "%");
            SqliteDataReader reader = cmd.ExecuteReader();
            // ID records each row's zero-based position in the sorted result.
            int ID = 0;
            while (reader.Read())
            {
                clsBarcode B = new clsBarcode();
                B.ID = ID;
                B.SId = KostData.GetDRInt(reader, 0);
                B.EkaID = KostData.GetDRInt(reader,1);
                B.Barcode = KostData.GetDRString(reader, 2);
                B.EKA = KostData.GetDRString(reader, 3);
                B.AltBez = KostData.GetDRString(reader, 4);
                B.EKEH = KostData.GetDRString(reader, 5);
                B.IDCode = KostData.GetDRString(reader, 6);
                BarcodeListe.Add(B);
                ID++;
            }
            reader.Close();
            cmd.Dispose();
        }

        public override int Count
        {
            get { return BarcodeListe.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // No item object is returned; rows are identified only through GetItemId.
            return null;
        }

        public override long GetItemId(int position)
        {
            // The sign of the id tells the sources apart: a Stammdaten row returns its SId, while
            // an EkaOB row (SId 0) with EkaID 17 returns -17.
            if (BarcodeListe[position].SId == 0) return BarcodeListe[position].EkaID * -1;
            return BarcodeListe[position].SId;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled convertView is reused; a new row view is inflated only when there is
            // none.
            var view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.barcode_eka, parent, false);
            TextView EKA = view.FindViewById<TextView>(Resource.Id.barcode_eka_EKA);
            EKA.Text = BarcodeListe[position].EKA;
            // The alternate name is added only when it is non-empty and differs from the name, so
            // "Milch" with "Vollmilch" shows as "Milch, Vollmilch".
            if ((BarcodeListe[position].EKA != BarcodeListe[position].AltBez) && ( BarcodeListe[position].AltBez !=""))
                EKA.Text = EKA.Text + ", " + BarcodeListe[position].AltBez;
            TextView Barcode = view.FindViewById<TextView>(Resource.Id.barcode_eka_Barcode);
            return view;
        }
    }
}
