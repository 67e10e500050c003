using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing.Mobile;

namespace ZennoNor.KOST
{
    class ErfassungenLV
    {
        public int EId { get; set; }
        public string Art { get; set; }
        public string Kostenstelle { get; set; }
        public string Bemerkung { get; set; }
        public string Datum { get; set; }
        public int Uebertragen { get; set; }
        public string UebertragenAm { get; set; }
        public string Status { get; set; }
        public string KostenstellenBezeichnung { get; set; }
        public string History { 
        get{
            string Result = KostData.GetUIString(Resource.String.StatusNAng);
            if (Uebertragen != 0)
            {
                Result =KostData.GetUIString(Resource.String.StatusUeb);
                // Only the part before the first dot is shown; for "12.03.2024" that is "12". A
                // value without a dot, or with a dot at position 0, is shown whole.
                int i = UebertragenAm.ToString().IndexOf(".");
                if (i > 0)
                    Result += UebertragenAm.ToString().Substring(0, i);
                else
                    Result += UebertragenAm.ToString();
            }
            else
            {
                int i = Datum.ToString().IndexOf(".");
                if (i > 0)
                    Result += Datum.ToString().Substring(0, i);
                else
                    Result += Datum.ToString();

            }
            return Result;
        }
        }
    }
    class ErfassungenLVAdapter : BaseAdapter
    {
        Activity _activity;

        List<ErfassungenLV> EListe = new List<ErfassungenLV>();

        public ErfassungenLVAdapter(Activity activity)
        {
            _activity = activity;
            FillListe();
        }
        /// <summary>
        /// Leert die Liste und liest die Erfassungen aus der DB
        /// </summary>
        public void FillListe()
        {
            EListe.Clear();
            if (!KostData.DatabaseOpen) return;
            SqliteCommand cmd = new SqliteCommand(KostData.sql_con);
            // Zeige alle ausser die im Listenviewer bearbeiteten Bestellungen
            string cond =" WHERE [Erf].Status IS Null ";
            // Einstellster "Alle Erfassungen"
            if (KostData.iWartungKill35 == 0)
                cond = "";

            // The string pieces are joined without spaces around FROM and JOIN; the bracketed
            // identifiers keep the SQL tokens separate.
            string sql = "SELECT [EId], [Bemerkung], [Art], [Erf].[KSCode],[Erf].[AngelegtAm],[Uebertragen],[UebertragenAm],[Status],[Kostenstellen].[Bezeichnung] FROM" +
                "[Erf] LEFT JOIN" +
                "[Kostenstellen] ON" +
                "[Kostenstellen].[KSCode]=[Erf].[KSCode] " +cond+
                " ORDER BY [Uebertragen], [Erf].[AngelegtAm] DESC, [UebertragenAm] DESC ";
            cmd.CommandText = sql;
            SqliteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // Column indexes here follow the SELECT list order; reordering the query requires
                // changing them too.
                EListe.Add(new ErfassungenLV()
                {
                    EId = KostData.GetDRInt(reader, 0),
                    Bemerkung = KostData.GetDRString(reader, 1),
                    Art = KostData.GetDRString(reader,2),
                    Kostenstelle = KostData.GetDRString(reader, 3),
                    Datum = KostData.GetDRString(reader, 4),
                    Uebertragen = KostData.GetDRInt(reader, 5),
                    UebertragenAm = KostData.GetDRString(reader, 6),
                    Status = KostData.GetDRString(reader, 7),
                    KostenstellenBezeichnung = KostData.GetDRString(reader, 8)
                }) ;
            }
            reader.Close();
        }
        public override int Count => EListe.Count();

        public override Java.Lang.Object GetItem(int position)
        {
            // GetItem returns a text summary of kind, remark and status line rather than the entry
            // object.
            return EListe[position].Art + " " + EListe[position].Bemerkung + "\n" + EListe[position].History;
        }

        /// <summary>
        /// Gibt die Id der Erfassung zurück
        /// </summary>
        public override long GetItemId(int position)
        {
            // The row id is the database EId, so callers can look up the entry from the list
            // position.
            return EListe[position].EId;
        }

        /// <summary>
        /// Returns the item view to display.
        /// </summary>
        /// <remarks>
        /// If performance is an issue, one could cache the <see cref="T:Android.Views.View" /> objects
        /// so that they don't have to be re-created every time.
        /// 
        /// If the <see cref="T:Android.Widget.Adapter" /> has stable IDs (<see cref="M:Android.Widget.Adapter.HasStableIds" />),
        /// then one would want to use the <param name="convertView" /> parameter to cache
        /// the previously returned view.
        /// </remarks>
        /// <param name="position">The index of the item within the adapter's data set whose view we want. Passed from
        /// <see cref="T:Android.Widget.ListView" /> or <see cex="T:Android.Widget.GridView" />.</param>
        /// <param name="convertView">The old view to re-use, if possible. <b>You should check that this view is non-null and of an appropriate type
        /// before using.</b> If it is not possible to convert this view to display the correct data, this method can create a new view.
        /// Heterogeneous lists can specify their number of view types, so that this View is always of the right type <see cref="P:IAdapter.ViewTypeCount" />.</param>
        /// <param name="parent">The parent that this view will eventually be attached to.</param>
        /// <returns>A View corresponding to the data at the specified position.</returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ErfassungenLV E = EListe[position];
            var view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.erfassungen_list, parent, false);
            TableLayout TL = view.FindViewById<TableLayout>(Resource.Id.erfassungen_list_table4color);
            TextView Art = view.FindViewById<TextView>(Resource.Id.erfassungen_list_art);
            // Art codes not listed here fall back to the generic "other" label.
            switch (E.Art)
            {
                case "INV":
                    Art.Text = KostData.GetUIString(Resource.String.ArtInventur);
                    break;
                case "BST":
                    Art.Text = KostData.GetUIString(Resource.String.ArtBuchungStamm);
                    break;
                case "SLWB":
                    Art.Text = KostData.GetUIString(Resource.String.ArtSLWB);
                    break;
                case "WEG":
                    Art.Text = KostData.GetUIString(Resource.String.ArtWEG);
                    break;
                case "PFL":
                    Art.Text = KostData.GetUIString(Resource.String.ArtPFL);
                    break;
                case "PERS":
                    Art.Text = KostData.GetUIString(Resource.String.ArtPERS);
                    break;
                default:
                    Art.Text = KostData.GetUIString(Resource.String.ArtOTHER);
                    break;
            }
            TextView KS = view.FindViewById<TextView>(Resource.Id.erfassungen_list_kostenstelle);
            KS.Text = E.Kostenstelle;
            // The cost-centre name replaces the code when the join found one; without a match the
            // raw KSCode stays.
            if (E.KostenstellenBezeichnung != "") KS.Text = E.KostenstellenBezeichnung;
            TextView Bem = view.FindViewById<TextView>(Resource.Id.erfassungen_list_bemerkung);
            Bem.Text = E.Bemerkung;
            TextView Datum = view.FindViewById<TextView>(Resource.Id.erfassungen_list_datum);
            TextView Uebertr = view.FindViewById<TextView>(Resource.Id.erfassungen_list_uebertragen);
            // Transferred and untransferred rows differ in date source, label and background
            // colour; both branches set all three because row views are recycled.
            if (E.Uebertragen != 0)
            {
                // For transferred entries the transfer date is cut at the first dot.
                int i = E.UebertragenAm.ToString().IndexOf(".");
                Datum.Text = E.UebertragenAm.ToString();
                if (i > 0 ) Datum.Text = E.UebertragenAm.ToString().Substring(0, i);
                Uebertr.Text = KostData.GetUIString(Resource.String.StatusUeb);
                TL.SetBackgroundColor(Color.LightSeaGreen);
            }
            else
            {
                // For open entries the creation date is cut at the first space, dropping any time
                // part; "2024-03-12 08:15" shows as "2024-03-12".
                int i = E.Datum.ToString().IndexOf(" ");
                Datum.Text = E.Datum.ToString();
                if (i > 0) Datum.Text = E.Datum.ToString().Substring(0, i);
                Uebertr.Text = KostData.GetUIString(Resource.String.StatusNAng);
                TL.SetBackgroundColor(Color.LightSkyBlue);
            }

            return view;
        }
    }

}
