using System.Xml.Serialization;

namespace ZennoNor.KostWebService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://tempuri.org")]
    public class PPCErf
    {
        
        private System.DateTime datumField;
        
        private string namePPCField;
        
        private string ksCodeField;
        
        private string ksCode2Field;
        
        private string bemerkungField;
        
        private string artField;
        
        private PPCErfDetail[] positionenField;
        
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
        public string NamePPC
        {
            get
            {
                return this.namePPCField;
            }
            set
            {
                this.namePPCField = value;
            }
        }
        
        /// <remarks/>
        public string KsCode
        {
            get
            {
                return this.ksCodeField;
            }
            set
            {
                this.ksCodeField = value;
            }
        }
        
        /// <remarks/>
        public string KsCode2
        {
            get
            {
                return this.ksCode2Field;
            }
            set
            {
                this.ksCode2Field = value;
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
        public PPCErfDetail[] Positionen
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
