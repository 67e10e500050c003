using System.Web.Services;
using System.Web.Services.Protocols;

namespace ZennoNor.KostWebService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="kostSoap", Namespace="http://tempuri.org")]
    public partial class kost : SoapHttpClientProtocol
    {
        
        /// <remarks/>
        public kost()
        {
            this.Url = "http://localhost/kost.asmx";
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AEBetriebsinfo", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string AEBetriebsinfo(string BCode, string User, string Pass)
        {
            object[] results = this.Invoke("AEBetriebsinfo", new object[] { BCode, User, Pass });
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AEKostenstellen", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataTable AEKostenstellen(string BCode, string User, string Pass)
        {
            object[] results = this.Invoke("AEKostenstellen", new object[] { BCode, User, Pass });
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AEStammdaten", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataTable AEStammdaten(string BCode, string User, string Pass)
        {
            object[] results = this.Invoke("AEStammdaten", new object[] { BCode, User, Pass });
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/EkaOhneBarcodes", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataTable EkaOhneBarcodes(string BCode, string User, string Pass)
        {
            object[] results = this.Invoke("EkaOhneBarcodes", new object[] { BCode, User, Pass });
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/SchreibeBarcodesFuerArtikel", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int SchreibeBarcodesFuerArtikel(string BCode, string User, string Pass, PPCBarcode[] Barcodes)
        {
            object[] results = this.Invoke("SchreibeBarcodesFuerArtikel", new object[] { BCode, User, Pass, Barcodes });
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AEUebernehmen2", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AEUebernehmen2(string BCode, string User, string Pass, PPCErf2 Erf)
        {
            object[] results = this.Invoke("AEUebernehmen2", new object[] { BCode, User, Pass, Erf });
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/FehlernummerDekodieren", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string FehlernummerDekodieren(int Fehlernummer)
        {
            object[] results = this.Invoke("FehlernummerDekodieren", new object[] { Fehlernummer });
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AktuellesDatum", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.DateTime AktuellesDatum()
        {
            object[] results = this.Invoke("AktuellesDatum", new object[] {});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/WebserviceVersion", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string WebserviceVersion()
        {
            object[] results = this.Invoke("WebserviceVersion", new object[] {});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AktuelleAEVersion", RequestNamespace="http://tempuri.org", ResponseNamespace="http://tempuri.org", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string AktuelleAEVersion()
        {
            object[] results = this.Invoke("AktuelleAEVersion", new object[] {});
            return ((string)(results[0]));
        }
    }
}
