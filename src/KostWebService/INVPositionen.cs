using System.Xml.Serialization;

namespace ZennoNor.KostWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://tempuri.org")]
    public class INVPositionen
    {
        
        private string barcodeField;
        
        private string iDCodeField;
        
        private int idField;
        
        private int eCNrField;
        
        private float anzEKEHField;
        
        private float anzREZEHField;
        
        private string artField;
        
        /// <remarks/>
        public string Barcode
        {
            get
            {
                return this.barcodeField;
            }
            set
            {
                this.barcodeField = value;
            }
        }
        
        /// <remarks/>
        public string IDCode
        {
            get
            {
                return this.iDCodeField;
            }
            set
            {
                this.iDCodeField = value;
            }
        }
        
        /// <remarks/>
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public int ECNr
        {
            get
            {
                return this.eCNrField;
            }
            set
            {
                this.eCNrField = value;
            }
        }
        
        /// <remarks/>
        public float AnzEKEH
        {
            get
            {
                return this.anzEKEHField;
            }
            set
            {
                this.anzEKEHField = value;
            }
        }
        
        /// <remarks/>
        public float AnzREZEH
        {
            get
            {
                return this.anzREZEHField;
            }
            set
            {
                this.anzREZEHField = value;
            }
        }
        
        /// <remarks/>
        public string Art
        {
            get
            {
                return this.artField;
            }
            set
            {
                this.artField = value;
            }
        }
    }
}
