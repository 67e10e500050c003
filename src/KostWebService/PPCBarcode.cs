using System.Xml.Serialization;

namespace ZennoNor.KostWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://tempuri.org")]
    public class PPCBarcode
    {
        
        private string iDCodeField;
        
        private string barcodeField;
        
        private string barcodeBekanntField;
        
        private string gruppeField;
        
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
        public string BarcodeBekannt
        {
            get
            {
                return this.barcodeBekanntField;
            }
            set
            {
                this.barcodeBekanntField = value;
            }
        }
        
        /// <remarks/>
        public string Gruppe
        {
            get
            {
                return this.gruppeField;
            }
            set
            {
                this.gruppeField = value;
            }
        }
    }
}
