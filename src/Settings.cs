/*
 * Edits the web service URL, the BCode value, the user and the password. OnCreate sets the labels
 * from string resources and prefills the fields from values held in KostData. Saving writes each
 * value back both to KostData and to the stored settings, logs the change and closes the screen.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using ZennoNor.KOST;
using System;
using Android.Content;
using Android.Views;

namespace ZennoNor
{
    [Activity(Label = "@string/SettingsWEB")]
    public class Settings : Activity
    {
        EditText txtURL;
        EditText txtUSER;
        EditText txtPASS;
        EditText txtBCode;
        Button btnSave;
        TextView lblWS;
        TextView lblBC;
        TextView lblUser;
        TextView lblPass;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Settings);
            txtURL = FindViewById<EditText>(Resource.Id.WSURL);
            txtUSER = FindViewById<EditText>(Resource.Id.WSUser);
            txtPASS = FindViewById<EditText>(Resource.Id.WSPass);
            txtBCode = FindViewById<EditText>(Resource.Id.BCURL);
            btnSave = FindViewById<Button>(Resource.Id.btnSave);
            lblWS = FindViewById<TextView>(Resource.Id.lblWS);
            lblBC = FindViewById<TextView>(Resource.Id.lblBC);
            lblUser = FindViewById<TextView>(Resource.Id.lblUser);
            lblPass = FindViewById<TextView>(Resource.Id.lblPass);

            lblWS.Text = Resources.GetText(Resource.String.WebUrlWS);
            lblBC.Text = Resources.GetText(Resource.String.BCodeWS);
            lblUser.Text = Resources.GetText(Resource.String.WebUserWS);
            lblPass.Text = Resources.GetText(Resource.String.WebPassWS);
            btnSave.Text = Resources.GetText(Resource.String.SaveTitle);

            // The fields are filled from KostData's static values, not read again from the
            // settings store.
            txtURL.Text = KostData.sWSURL;
            txtBCode.Text = KostData.sWSBCode;
            txtUSER.Text = KostData.sWSUser;
            txtPASS.Text = KostData.sWSPasswort;
            btnSave.Click += BtnSave_Click;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // One cipher instance serves both encrypted values below.
            clsCryptAE cr = new clsCryptAE("CRYPT_KEY_PLACEHOLDER");
            // Each value is set in KostData before it is persisted, so the rest of the app sees it
            // at once without rereading settings; URL and BCode are stored exactly as entered.
            KostData.sWSURL = txtURL.Text;
            KostData.SetEinstellung("WSURL", KostData.sWSURL);
            KostData.sWSBCode = txtBCode.Text;
            KostData.SetEinstellung("WSBCode", KostData.sWSBCode);
            KostData.sWSUser = txtUSER.Text;
            // User name and password are saved encrypted, as the start reads them.
            KostData.SetEinstellung("WSUser", cr.EncryptData(KostData.sWSUser));
            KostData.sWSPasswort = txtPASS.Text;
            KostData.SetEinstellung("WSPass", cr.EncryptData(KostData.sWSPasswort));
            // The change is logged with the localized SetChanged text before the screen closes; no
            // field is checked, so an empty field is saved as empty.
            KostData.Writelog(KostData.GetUIString(Resource.String.SetChanged), "L", 0,"");
            Finish();
        }

    }
}
