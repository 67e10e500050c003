using System.Xml.Serialization;

namespace ZennoNor.KostWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://tempuri.org")]
    public class PPCErfDetail2
    {
        
        private string barcodeField;
        
        private string iDCodeField;
        
        private string artField;
        
        private float mengeEKEHField;
        
        private float mengeREZEHField;
        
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
        
        /// <remarks/>
        public float MengeEKEH
        {
            get
            {
                return this.mengeEKEHField;
            }
            set
            {
                this.mengeEKEHField = value;
            }
        }
        
        /// <remarks/>
        public float MengeREZEH
        {
            get
            {
                return this.mengeREZEHField;
            }
            set
            {
                this.mengeREZEHField = value;
            }
        }
    }
}
