/*
 * Builds the input-history list from ErfDetail rows joined to Stammdaten or EkaOB article data,
 * plus ErfProd rows. The list has either one row per entry or sums per article, unit and Art.
 * VerlaufLV holds one row and splits its Einheit text into two unit labels. VerlaufLVAdapter fills
 * a list of these in FillListe and serves it to an Android list. myEId picks which input the rows
 * belong to and must be set before FillListe runs, as the constructor does. The arts WE, PF and VF
 * are treated apart: their quantities are blanked, their Einheit is shown whole and their ids are
 * negated.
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

namespace ZennoNor.KOST
{
    /// <summary>
    /// Klasse für die Eingabeverlauf Listview
    /// </summary>
    class VerlaufLV
    {
        /// <summary>
        /// This is 0 for rows of the summary query, and holds EPId for rows taken from ErfProd.
        /// </summary>
        public int EDId { get; set; }
        public string Art { get; set; }
        public string Eka { get; set; }
        public string altBez { get; set; }
        /// <summary>
        /// Holds a plain unit for Stammdaten rows and "EKEH=RMenge*REZEH" for EkaOB rows. For
        /// ErfProd rows it holds the WEGDatum value.
        /// </summary>
        public string Einheit { get; set; }
        /// <summary>
        /// Both quantities are kept as text so FillListe can blank them for WE, PF and VF.
        /// </summary>
        public string MEKEH { get; set; }
        public string MREZEH { get; set; }

        /// <summary>
        /// Lists the same arts as VerlaufLVAdapter.IsCRV; the two must be changed together, or
        /// units and quantities would disagree.
        /// </summary>
        private bool IsCRV(string _art)
        {
            return (_art == "WE" || _art == "PF" || _art == "VF");
        }

        /// <summary>
        /// For "Kiste=12*Stk" this returns "Kiste", the text before the first "=". Without "=" the
        /// whole Einheit comes back, so a Stammdaten unit such as "kg" shows unchanged.
        /// </summary>
        public string EKEH()
        {
            if (IsCRV(Art)) { return Einheit; }

            if (this.Einheit.Contains("="))
            {
                return this.Einheit.Substring(0, this.Einheit.IndexOf("="));
            }
            else
            {
                return this.Einheit;
            }
        }
        /// <summary>
        /// For "Kiste=12*Stk" this returns "Stk", the text after the first "*". Without "*" the
        /// whole Einheit comes back, so a Stammdaten row shows the same unit in both columns. WE,
        /// PF and VF rows get an empty string instead.
        /// </summary>
        public string REZEH()
        {
            if (IsCRV(Art)) { return ""; }
            if (this.Einheit.Contains("*"))
            {
                return this.Einheit.Substring(this.Einheit.IndexOf("*") + 1);
            }
            else
            {
                return this.Einheit;
            }
        }
    }
    /// <summary>
    /// Steuerung Anzeige Eingabeverlauf List View
    /// </summary>
    public class VerlaufLVAdapter : BaseAdapter
    {
        /// <summary>
        /// Aktiver Vordergrund
        /// </summary>
        Activity _activity;
        /// <summary>
        /// Must list the same arts as VerlaufLV.IsCRV, which decides the unit columns for the same
        /// rows.
        /// </summary>
        private bool IsCRV(string _art)
        {
            return (_art == "WE" || _art == "PF" || _art == "VF");
        }

        public int myEId
        {
            get; set;
        }

        List<VerlaufLV> VListe = new List<VerlaufLV>();

        /// <summary>
        /// Initialisierung
        /// </summary>
        /// <param name="activity">Aktiver Vordergrund</param>
        public VerlaufLVAdapter(Activity activity)
        {
            _activity = activity;
            FillListe(0);
        }

        /// <summary>
        /// Initialisierung
        /// </summary>
        /// <param name="activity">Aktiver Vordergrund</param>
        /// <param name="EId">Eingabe-ID 0 = alle</param>
        public VerlaufLVAdapter(Activity activity, int vos=0, int EId=0)
        {
            _activity = activity;
            myEId = EId;
            // vos goes on as VoS: 0 gives the per-entry list, and any other value gives the summed
            // one.
            FillListe(vos);
        }

        /// <summary>
        /// Liefert die Daten für die LV und füllt deren Objektlist
        /// </summary>
        public void FillListe(int VoS = 0, string sFilter = "")
        {
            VListe.Clear();

            if (!KostData.DatabaseOpen) { return; }

            SqliteCommand _SqlSC = new SqliteCommand(KostData.sql_con);

            string sWhere = " E.EId IS NULL ";
            // With myEId 0, only entries whose EId is NULL are selected. Any other value selects
            // exactly that EId, written into the SQL text as a number.
            if (myEId != 0)
            {
                sWhere = " E.EId=" + myEId + " ";
            }


            // ErfDetail rows with SId<>0 take their names and unit from Stammdaten. Rows with
            // SId=0 take them from EkaOB, with a built "EKEH=RMenge*REZEH" unit. Each group is
            // summed per name, alternative name, unit and Art, with EDId fixed at 0. ErfProd rows
            // follow unsummed, with their EPId and zero quantities. There is no ORDER BY, so
            // SQLite decides the order.
            string _sQ1 = "SELECT " +
                            " S.EKA as EkaName, S.ALTBEZ as altBezName, S.EKEH as Einheit, " +
                            " sum(E.MEKEH) AS MEK, sum(E.MREZEH) as MREZ, 0 as EDId, E.Art as Art " +
                            " FROM ErfDetail AS E " +
                            " INNER JOIN Stammdaten AS S ON S.SId=E.SId " +
                            " WHERE (E.SId<>0) AND " + sWhere + " GROUP BY EkaName, altBezName, Einheit, Art " +
                            " UNION ALL " +
                            " SELECT " +
                            " OB.Bezeichnung as EkaName, OB.altBez as altBezName, OB.EKEH || '=' || OB.RMenge || '*' || OB.REZEH as Einheit,  " +
                            " sum(E.MEKEH) AS MEK, sum(E.MREZEH) as MREZ,0 as EDId, E.Art as Art " +
                            " FROM ErfDetail AS E " +
                            " INNER JOIN EkaOB as OB ON OB.EkaId=E.EkaId " +
                            " WHERE (E.SId=0) AND " + sWhere + " GROUP BY EkaName, altBezName, Einheit, Art " +
                            " UNION ALL " +
                            "SELECT [Bezeichnung] as EkaName " +
                            ",[Lieferant] as altBezName" +
                            ",[WEGDatum] as Einheit" +
                            ",0 as MEK" +
                            ",0 as MREZ" +
                            ",[EPId] as EDId, Art" +
                            " FROM [ErfProd] AS E" +
                            " WHERE " + sWhere;

            // Uses the same three sources as the summary query, but each row keeps its own EDId or
            // EPId. The eighth column AAm exists only for the final ORDER BY, which sorts the
            // whole UNION ALL newest first. Column names in the result come from the first SELECT.
            string _sQ2 = "SELECT "+
                            " S.EKA as EkaName, S.ALTBEZ as altBezName, S.EKEH as Einheit, " +
                            " E.MEKEH AS MEK, E.MREZEH as MREZ, E.EDId, E.Art as Art, E.AngelegtAm AS AAm " +
                            " FROM ErfDetail AS E " +
                            " INNER JOIN Stammdaten AS S ON S.SId=E.SId " +
                            " WHERE (E.SId<>0) AND " + sWhere +
                            " UNION ALL " +
                            " SELECT " +
                            " OB.Bezeichnung as EkaName, OB.altBez as altBezName,OB.EKEH || '=' || OB.RMenge || '*' || OB.REZEH as Einheit, " +
                            " E.MEKEH AS MEK,E.MREZEH as MREZ, E.EDId, E.Art as Art, E.AngelegtAm AS AAm " +
                            " FROM ErfDetail AS E " +
                            " INNER JOIN EkaOB as OB ON OB.EkaId=E.EkaId " +
                            " WHERE (E.SId=0) AND " + sWhere +
                            " UNION ALL " +

                            " SELECT [Bezeichnung] as EkaName ,[Lieferant] as altBezName,[WEGDatum] as Einheit" +
                            ",0 as MEK,0 as MREZ" +
                            ",[EPId] as EDId, Art, AngelegtAm as AAm" +
                            " FROM [ErfProd] AS E" +
                            " WHERE " + sWhere + 
                            " ORDER BY AAm DESC";

    string _sQuery = _sQ1;

            // VoS 0, which is also the default, selects the per-entry query.
            if (VoS == 0) 
            {
                _sQuery = _sQ2;
            }
            _SqlSC.CommandText = _sQuery;

            SqliteDataReader _DatenLesen = _SqlSC.ExecuteReader();
            while (_DatenLesen.Read())
            {
                // Columns are read by position: 0 name, 1 alternative name, 2 Einheit, 3 and 4
                // quantities, 5 id, 6 Art. AAm at 7 is not read.
                VerlaufLV item = new VerlaufLV()
                {
                    Eka = KostData.GetDRString(_DatenLesen, 0),
                    Art = KostData.GetDRString(_DatenLesen, 6),
                    altBez = KostData.GetDRString(_DatenLesen, 1),
                    Einheit = KostData.GetDRString(_DatenLesen, 2),
                    MEKEH = KostData.GetDRFloat(_DatenLesen, 3).ToString(),
                    MREZEH = KostData.GetDRFloat(_DatenLesen, 4).ToString(),
                    EDId = KostData.GetDRInt(_DatenLesen, 5)
                };

                // Rows of Art WE, PF or VF show empty quantity cells instead of the numbers read,
                // such as "0".
                if (IsCRV(item.Art)) { item.MEKEH = ""; item.MREZEH = ""; }

                VListe.Add(item);
            }
            _DatenLesen.Close();
        }

        /// <summary>
        /// Anzahl der Datensätze in der LV
        /// </summary>
        public override int Count
        {
            get { return VListe.Count(); }
        }

        /// <summary>
        /// Vorbereitung für den Click
        /// </summary>
        /// <param name="position">Zeile der Auswahl</param>
        /// <returns>Schlüssel-Feld als String. Für einen Schlüssel wird ein String benötigt</returns>
        public override Java.Lang.Object GetItem(int position)
        {
            // A summed Stammdaten row gives text like "Mehl:Alt:kg:2:0". A WE row ends in "::"
            // because its quantities are blank.
            string value = VListe[position].Eka + ":" + 
                           VListe[position].altBez + ":" + 
                           VListe[position].Einheit + ":" + 
                           VListe[position].MEKEH + ":" + 
                           VListe[position].MREZEH;
            return value;
        }

        /// <summary>
        /// Liefert den Art + Id der Auswahl aus der VLV
        /// </summary>
        /// <param name="position">Auswahl von VLV</param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {
            // The sign lets one long carry both kinds of id: EPId 7 of a WE row comes back as -7,
            // while EDId 7 of another row stays 7. An id of 0 stays 0 either way.
            if (IsCRV(VListe[position].Art))
            {
                return VListe[position].EDId * -1;
            }
            else
            {
                return VListe[position].EDId;
            }
        }

        /// <summary>
        /// Steuerung Anzeige der Art, Eka und altbez je nach Datensatz
        /// </summary>
        /// <param name="position">Datensatz</param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(
            int position, View convertView, ViewGroup parent)
        {
            VerlaufLV _VListe = VListe[position];
            View _view = convertView ?? _activity.LayoutInflater.Inflate(Resource.Layout.rowverlaufeklv, parent, false);

            // Typ, EKA Stammdaten, KST
            TextView txtEka = _view.FindViewById<TextView>(Resource.Id.textViewVlTyp);
            txtEka.Text = _VListe.Eka;
            // The default case resets the background to white, which is needed because convertView
            // may come from a row of another Art.
            switch (_VListe.Art)
            {
                case "WE":
                    _view.SetBackgroundColor(Android.Graphics.Color.LightGreen);
                    break;
                case "PF":
                case "VF":
                    _view.SetBackgroundColor(Android.Graphics.Color.LimeGreen);
                    break;
                case "P":
                    _view.SetBackgroundColor(Android.Graphics.Color.LightSalmon);
                    break;
                default:
                    _view.SetBackgroundColor(Android.Graphics.Color.White);
                    break;
            }

            // Kunde EKa OB
            TextView txtbezName = _view.FindViewById<TextView>(Resource.Id.textViewKSTUN);
            txtbezName.Text = _VListe.altBez;

            // ME in EH oder Einheit
            TextView txtEKEH = _view.FindViewById<TextView>(Resource.Id.textViewKStkg);
            // EKEH() and REZEH() split an EkaOB unit such as "Kiste=12*Stk" across the two unit
            // columns.
            txtEKEH.Text = _VListe.EKEH();

            // RE in EH oder Einheit
            TextView txtREZEH = _view.FindViewById<TextView>(Resource.Id.textViewKStkg2);
            txtREZEH.Text = _VListe.REZEH();

            // ME-Anzahl
            TextView txtMEKEH = _view.FindViewById<TextView>(Resource.Id.textViewKUVK);
            // Already text, and empty for WE, PF and VF rows.
            txtMEKEH.Text = _VListe.MEKEH.ToString()  ;

            // RE-Anzahl
            TextView txtMREZEH = _view.FindViewById<TextView>(Resource.Id.textViewKUVK2);
            txtMREZEH.Text = _VListe.MREZEH.ToString();

            return _view;
        }
    }
}
