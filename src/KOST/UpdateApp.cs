using System;

using ZennoNor.KostWebService;


namespace ZennoNor.KOST
{
    class UpdateApp
    {
        public string LastError = "";


        /// <summary>
        /// Ermittelt die letzte verfügbare Version. In einem Fehlerfall wird 
        /// "-1" bei Fehlern im Ablauf zurückgegeben.
        /// </summary>
        /// <returns></returns>
        public String GetLastVersion()
        {
            if (KostData.sWSURL == "") {
                LastError = "URL fehlt";
                return "-2";
            }
            kost _Kost = new kost();
            try
            {
                _Kost.Url = KostData.sWSURL;
                
                // Any exception from the service call, such as a network failure, is reduced to
                // "-1" with its message in LastError.
                string _Ergebnis = _Kost.AktuelleAEVersion();
            
                return _Ergebnis;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return "-1";
            }
        }
    }
}
