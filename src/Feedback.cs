/*
 * Lets the user type a message and hands it to an email app through a chooser, then clears the box
 * and shows a confirmation on return. The emailing flag ties these steps together: OnStop sets it
 * and OnResume clears it. Because Android delivers an activity result before OnResume, a result
 * for request 9 counts only if the activity was stopped while the chooser was open.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace CalraNia
{
	[Activity (Label = "Feedback")]			
	public class Feedback : Activity
	{
		bool emailing=false;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			RequestWindowFeature (WindowFeatures.NoTitle);
			SetContentView (Resource.Layout.Feedback);
			TextView sendButton = FindViewById<TextView> (Resource.Id.myTextView1);
			MyTextView EmailMsg = FindViewById<MyTextView> (Resource.Id.emailMsg);
			EditText box = FindViewById<EditText> (Resource.Id.editMessage);
			// Any edit hides the confirmation left from an earlier send.
			box.TextChanged+= (object sender, Android.Text.TextChangedEventArgs e) => {
				EmailMsg.Visibility=ViewStates.Invisible;
			};
			sendButton.Click+= (object sender, System.EventArgs e) => {
				// The text must be non-empty and not just whitespace; the single & evaluates both
				// checks.
				if(!(string.IsNullOrEmpty(box.Text)) & !(string.IsNullOrWhiteSpace(box.Text)))
				{
					EmailMsg.Visibility=ViewStates.Invisible;
					var email = new Intent (Android.Content.Intent.ActionSend);
					email.PutExtra (Android.Content.Intent.ExtraEmail, new string[]{"feedback@mail.example"});
					email.PutExtra (Android.Content.Intent.ExtraSubject, "Feeback: "+GetString(Resource.String.app_name));
					email.PutExtra (Android.Content.Intent.ExtraText, box.Text);
					email.SetType("message/rfc822");
					// Request code 9 is the value OnActivityResult matches on.
					StartActivityForResult(Android.Content.Intent.CreateChooser(email, "Email via") , 9);
				}
			};
		}
		protected override void OnActivityResult (int requestCode, Result resultCode, Android.Content.Intent data)
		{
			EditText box = FindViewById<EditText> (Resource.Id.editMessage);
			// The result code plays no part here, so any return after the activity was stopped
			// clears a non-empty box.
			if (requestCode == 9 & emailing==true) {
				// A sent message is cleared from the box and the confirmation shown.
				if(!string.IsNullOrEmpty(box.Text))
				{
					MyTextView EmailMsg = FindViewById<MyTextView> (Resource.Id.emailMsg);
					box.Text=string.Empty;
					EmailMsg.Visibility=ViewStates.Visible;
					emailing=false;
				}
			}
			base.OnActivityResult (requestCode, resultCode, data);
		}
		protected override void OnResume ()
		{
			base.OnResume ();
			emailing = false;
		}
		protected override void OnStop ()
		{
			base.OnStop ();
			emailing = true;
		}
	}
}
