/*
 * Shows a history list for one capture, or for the current one, in one of two modes held in iVoS.
 * The button toggles the mode, and every refresh builds a new VerlaufLVAdapter from iVoS and EId.
 * A long press either deletes a batch withdrawal after confirmation or opens the booking in
 * EditAE, and the list is refreshed when that returns Ok. The delete menu item removes the whole
 * capture and closes the screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZennoNor.KOST;
using System;

namespace ZennoNor
{
	[Activity(Label = "Verlauf")]
	public class Verlauf : Activity
	{       
        // Menüeinträge
        private Toolbar VerlaufToolbar;
        private ListView LVVerlauf;
		private Button btnSwitch;
		private TextView txtInfo;
		private int iVoS = 1;

		private int EId = 0;
		private string Info = "";
		/// <summary>
		/// The captions are fetched when the field is initialized, so KostData.myRes must be set
		/// before this activity is created. Index 0 is shown in mode 1, and index 1 in mode 0.
		/// </summary>
		private string[] btnSwitchText = { KostData.myRes.GetText(Resource.String.CAPTION_CHARGENENTNAHMEN), KostData.myRes.GetText(Resource.String.CAPTION_VERBUCHUNG) };

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// A missing extra yields 0, which replaces the initializer's 1.
			iVoS = Intent.GetIntExtra("VoS", 0);
			// An EId of 0 means no specific capture; deleting then targets the current capture.
			EId = Intent.GetIntExtra("EId", 0);
			Info = Intent.GetStringExtra("Info");
			SetContentView(Resource.Layout.Verlauf);

            VerlaufToolbar = FindViewById<Toolbar>(Resource.Id.VerlaufToolbar);
            SetActionBar(VerlaufToolbar);

            LVVerlauf = FindViewById<ListView>(Resource.Id.LVVerlauf);
            LVVerlauf.ItemLongClick += LVVerlauf_ItemLongClick;

			btnSwitch = FindViewById<Button>(Resource.Id.btnSwitch);
			btnSwitch.Click += BtnSwitch_Click;

			txtInfo = FindViewById<TextView>(Resource.Id.txtVerlaufInfo);
			txtInfo.Text = Info;

			SetBtnText();
			AktVListe(iVoS);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// The request code is not checked, so any Ok result, such as the one from EditAE,
			// refreshes the list in the current mode.
			if (resultCode == Result.Ok)
			{
				AktVListe(iVoS);
			}
		}

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Die Optionen aus der Menüressource parsen.
            MenuInflater.Inflate(Resource.Layout.Menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
		{
            // menupunkt abarbeiten
            switch (item.ItemId)
            {
                case Resource.Id.menuKeyDELETE:
					//Löschen
					RunOnUiThread(delegate
					{
						AlertDialog.Builder builder = new AlertDialog.Builder(this);
						AlertDialog alert = builder.Create();
						alert.SetTitle(KostData.myRes.GetText(Resource.String.CAPTION_KILLENTRY));
						alert.SetMessage(KostData.myRes.GetText(Resource.String.CAPTION_QUESTIONKILLENTRY));
						alert.SetButton(KostData.myRes.GetText(Resource.String.CAPTION_JA), delegate
						{
							// A positive EId deletes that capture, and any other value deletes the
							// current one. In both cases the screen closes afterward.
							if (EId > 0)
							{
								KostData.KillErfassung(EId);
							}
							else
							{
								KostData.KillAktuelleErfassung();
							}
							Finish();
						});
						alert.SetButton2(KostData.myRes.GetText(Resource.String.CAPTION_NEIN), delegate { });
						alert.Show();
					});
					// This runs right after the dialog is queued, before the user answers, and
					// keeps the list in the current mode.
					AktVListe(iVoS);
					return true;
                default:
                    return false;
            }
        }


        private void SetBtnText()
		{
			if (iVoS == 0)
			{
				btnSwitch.Text = btnSwitchText[1];
			}
			else
			{
				btnSwitch.Text = btnSwitchText[0];
			}
		}

		private void LVVerlauf_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
		{
			// The sign of the item ID selects the action. A negative ID is a batch withdrawal
			// whose own ID is the absolute value, so -12 deletes entry 12. Zero cannot be edited,
			// and a positive ID opens EditAE.
			int EDId = KostData.CI(LVVerlauf.GetItemIdAtPosition(e.Position).ToString());
			if (EDId < 0)
			{
				// Chargenentnahme löschen
				RunOnUiThread(delegate
				{
					AlertDialog ad = new AlertDialog.Builder(this).Create();
					ad.SetTitle(KostData.GetUIString(Resource.String.CAPTION_KILLENTRY));
					ad.SetMessage(KostData.GetUIString(Resource.String.CAPTION_QUESTIONKILLENTRYCHARGE));
					ad.SetButton(KostData.GetUIString(Resource.String.TEXT_YES), delegate
					{
						KostData.KillChargenEntry(EDId * -1);
						// Refreshes in the same mode so the deleted row disappears.
						AktVListe(iVoS);
					});
					ad.SetButton2(KostData.GetUIString(Resource.String.TEXT_NO), delegate { });
					ad.SetCanceledOnTouchOutside(true);
					ad.Show();
				});
			}
			else
			{
				if (EDId == 0)
				{
					Toast.MakeText(this, KostData.myRes.GetText(Resource.String.CAPTION_NOTCHANGEENTRY), ToastLength.Short).Show();
				}
				else
				{
					Intent activity = new Intent(this, typeof(EditAE));
					activity.PutExtra("EDId", EDId);
					// Request code 0; on an Ok result, OnActivityResult rebuilds the list.
					StartActivityForResult(activity, 0);
				}
			}
		}

		private void BtnSwitch_Click(object sender, EventArgs e)
		{
			// Toggles between modes 1 and 0, then relabels the button and reloads the list for the
			// new mode.
			if (iVoS == 0)
			{
				iVoS = 1;//Verlauf der Mitarbeiter
			}
			else
			{
				iVoS = 0;//Verlauf des Lagers
			}
			SetBtnText();
			AktVListe(iVoS);
		}
		/// <summary>
		///Setze Adapter in die LVVerlauf
		/// </summary>
		private void AktVListe(int VoS = 0)
		{
			//Hole  adapter
			VerlaufLVAdapter adapter = new VerlaufLVAdapter(this, VoS, EId);
			LVVerlauf.Adapter = adapter;
		}
	}
}
