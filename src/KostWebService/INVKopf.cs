using System.Xml.Serialization;

namespace ZennoNor.KostWebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://tempuri.org")]
    public class INVKopf
    {
        
        private System.DateTime datumField;
        
        private string bemerkungField;
        
        private int iNVN_IDField;
        
        private int pINVN_IDField;
        
        private int hauptlagerField;
        
        private int kstNrField;
        
        private string pocketPcNameField;
        
        private INVPositionen[] positionenField;

        /// <remarks/>
        public System.DateTime Datum
        {
            get
            {
                return this.datumField;
            }
            set
            {
                this.datumField = value;
            }
        }
        
        /// <remarks/>
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }
        
        /// <remarks/>
        public int INVN_ID
        {
            get
            {
                return this.iNVN_IDField;
            }
            set
            {
                this.iNVN_IDField = value;
            }
        }
        
        /// <remarks/>
        public int PINVN_ID
        {
            get
            {
                return this.pINVN_IDField;
            }
            set
            {
                this.pINVN_IDField = value;
            }
        }
        
        /// <remarks/>
        public int Hauptlager
        {
            get
            {
                return this.hauptlagerField;
            }
            set
            {
                this.hauptlagerField = value;
            }
        }
        
        /// <remarks/>
        public int KstNr
        {
            get
            {
                return this.kstNrField;
            }
            set
            {
                this.kstNrField = value;
            }
        }
        
        /// <remarks/>
        public string PocketPcName
        {
            get
            {
                return this.pocketPcNameField;
            }
            set
            {
                this.pocketPcNameField = value;
            }
        }

        /// <remarks/>
        public INVPositionen[] Positionen
        {
            get
            {
                return this.positionenField;
            }
            set
            {
                this.positionenField = value;
            }
        }
    }
}
