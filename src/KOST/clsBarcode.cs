/*
 * Holds one barcode record with its item names, unit string and quantities, and derives from those
 * fields a one-letter category, a display name and parts of the unit string.
 */
using System;

namespace ZennoNor.KOST
{
    class clsBarcode
    {
        public long ID { get; set; }

        public long SId { get; set; }

        public long EkaID { get; set; }

        public string Barcode { get; set; }

        public string IDCode { get; set; }

        public string EKA { get; set; }

        public string AltBez { get; set; }

        public string EKEH { get; set; }

        public float MengeEKEH { get; set; }

        public float MengeREZEH { get; set; }

        public int Gruppe { get; set; }

        public int ECNr { get; set; }

        public int PaNr { get; set; }

        public string Art
        {
            get
            {
                // Gruppe is checked first, so Gruppe 2 with ECNr 0 still yields "K".
                if (Gruppe == 2) return "K"; //kostumteil
                if (ECNr == 0) return "P"; //preise
                return "E"; //eigenkaution
            }
        }

        public int EId { get; set; }

        public int Uebertragen { get; set; }

        public string Bezeichnung
        {
            get
            {
                string s = EKA.Trim();
                // AltBez is added only when it is non-blank and differs from EKA after trimming,
                // so EKA "Hut " with AltBez "Hut" gives "Hut".
                if (AltBez.Trim() != "" && EKA.Trim() != AltBez.Trim()) s += ", " + AltBez;
                return s;
            }
        }

        public override string ToString()
        {
            return String.Format("[{0}, {1}, {2}]", Barcode, EKA, AltBez);
        }

        public string EEH()
        {
            // Returns the text before the first "=", so "Kiste=12" gives "Kiste"; without "=" the
            // whole EKEH comes back.
            if (EKEH.Contains("=")) return EKEH.Substring(0, EKEH.IndexOf("="));
            return EKEH;
        }

        public string RMengeREH()
        {
            // Returns the text after the first "=", so "Kiste=12" gives "12".
            if (EKEH.Contains("=")) return EKEH.Substring(EKEH.IndexOf("=") + 1);
            return EKEH;
        }

        public string REH()
        {
            // Splits on the first "*" rather than "=", so "2*Stk" gives "Stk".
            if (EKEH.Contains("*")) return EKEH.Substring(EKEH.IndexOf("*") + 1);
            return EKEH;
        }
    }
}
