/*
 * Backs a settings menu list: GetView inflates a two-line row for each position and attaches a
 * click handler that branches on the row position. Depending on the position, the handler opens
 * system settings pages, other activities of the app, external links or dialogs. Choices made in
 * the dialogs are read from and written back to a settings table through Database, keyed by the
 * fixed ids 15 to 19, and font choices also update MyGlobals. Alarm toggles go through Intializer,
 * which gets a numeric alarm id used both to set and to cancel that alarm.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Uri = Android.Net.Uri;

namespace CalraNia
{
    /// <summary>
    /// Settings menu adapter: each row shows headings[i] over subHeadings[i], and a click acts on the
    /// row's position, so the order of the title arrays must match the position numbers checked
    /// below.
    /// </summary>
    class SettingAdapter : BaseAdapter<string>
    {
        string[] headings;
        string[] subHeadings;
        /// <summary>
        /// The Activity used to inflate rows, build dialogs, start activities and read the display
        /// density.
        /// </summary>
        Android.App.Activity context;

        /// <summary>
        /// subHeadings must have at least as many entries as headings, since Count comes from headings and
        /// GetView indexes both.
        /// </summary>
        public SettingAdapter(Activity context, string[] headings, string[] subHeadings)
        {
            this.context = context;
            this.headings = headings;
            this.subHeadings = subHeadings;
        }
        public override long GetItemId(int position)
        {
            // The position doubles as the row id, since rows come straight from the fixed arrays.
            return position;
        }
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // Both texts are captured for this call, so the click handler below tests the heading
            // of this row.
            var text1 = headings[position];
            var text2 = subHeadings[position];

            convertView = context.LayoutInflater.Inflate(Resource.Layout.line_menu_2, null);
            convertView.FindViewById<TextView>(Resource.Id.m2_l1).Text = text1;
            convertView.FindViewById<TextView>(Resource.Id.m2_l2).Text = text2;
            {      
                convertView.Click += (sender,e) =>  
                {
                    // Position 1 has two behaviours chosen by the heading text: "Daily Alerts"
                    // opens the system notification page for this package, and any other heading
                    // shows the in-app dialog with two alert toggles.
                    if(position==1)//notification
                    {
                        if(text1=="Daily Alerts")
                        {
                            // These action and extra names are the platform's
                            // app-notification-settings constants, given as plain strings.
                            Intent intent = new Intent("android.settings.APP_NOTIFICATION_SETTINGS");
                            intent.PutExtra("android.provider.extra.APP_PACKAGE", context.ApplicationContext.PackageName);
                            context.StartActivity(intent);
                        }
                        else
                        {
                            //Layout
                            Dialog dialog = new Dialog(context);
                            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                            dialog.SetContentView(Resource.Layout.d_settings_2buttons);
                            dialog.SetCancelable(true);
                            dialog.SetCanceledOnTouchOutside(true);

                            //select controls from layout
                            ToggleButton      tb1     = dialog.FindViewById<ToggleButton>(Resource.Id        .s_d_2b_toggle1    );
                            ToggleButton      tb2     = dialog.FindViewById<ToggleButton>(Resource.Id        .s_d_2b_toggle2    );

                            //database
                            Database db= new Database();
                            // A stored value of 1 means that alert is on; any other value leaves
                            // its toggle off below.
                            int alert1=db.GetIntQuery("Select value from settings where id =15;");
                            int alert2 = db.GetIntQuery("Select value from settings where id =16;");


                            //alarm function
                            Intializer i= new Intializer();
                            // The handlers are attached before the toggles are set from the
                            // database, but setting Checked in code does not raise Click, so
                            // restoring the state writes nothing and schedules no alarm.
                            tb1.Click+=(sender2,e2)=>
                            {
                                if(tb1.Checked)
                                { 
                                    db.ExecuteQuery("update settings set value = 1 where id =15;");
                                    // Toggle 1 writes setting id 15 and passes alarm number 1 with
                                    // 8, 00, 00; the same number goes to CancelAlarm, so both
                                    // calls refer to one alarm.
                                    i.SetHadithAlarm(context,8,00,00,1);
                                }
                                else
                                {
                                    db.ExecuteQuery("update settings set value = 0 where id =15;");
                                    i.CancelAlarm(context,1);

                                } 
                            };
                            tb2.Click+=(sender2,e2)=>
                            {
                                if(tb2.Checked)
                                {
                                    db.ExecuteQuery("update settings set value = 1 where id =16;");
                                    // This mirrors the first toggle with setting id 16, alarm
                                    // number 2, and 20 in place of 8.
                                    i.SetHadithAlarm(context,20,00,00,2);
                                }
                                else
                                {
                                    db.ExecuteQuery("update settings set value = 0 where id =16;");
                                    i.CancelAlarm(context,2);
                                } 
                            };

                            //setting toggles positions
                            if(alert1==1)
                                tb1.Checked=true;
                            else
                                tb1.Checked=false;
                            if(alert2==1)
                                tb2.Checked=true;
                            else
                                tb2.Checked=false;

                            dialog.Show();
                        }
                    }
                    else if(position==0)//Details
                    {
                        // Position 0 opens BookReader with SearchSet set to true instead of the
                        // book extras used elsewhere.
                        Intent i = new Intent(context,typeof(BookReader));
                        i.PutExtra("SearchSet",true);
                        context.StartActivity(i);
                    }
                    else if(position==2)//Namaz Times
                    {
                        context.StartActivity(typeof(PrayerSettings));
                    }
 
                    // This is a separate if, not part of the chain above, so it is tested after
                    // positions 0 to 2 have been handled; those positions never match it.
                    if(position==3)//Fonts
                    {
                        Dialog dialog = new Dialog(context);
                        dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
                        dialog.SetContentView(Resource.Layout.d_settings_arabicfont);
                        dialog.SetCancelable(true);
                        dialog.SetCanceledOnTouchOutside(true);

                        // RestartMsg is shared by all three spinner handlers and starts false, so
                        // no restart toast appears until the English size handler has run once and
                        // set it to true; after that, every handler shows the toast.
                        Boolean RestartMsg=false;

                        //Arabic spinner
                        ArrayAdapter PickArabic = ArrayAdapter.CreateFromResource(
                        context, Resource.Array.ArabicFonts, Android.Resource.Layout.SimpleSpinnerItem);
                        // All three spinners load their entries from string-array resources; both
                        // size spinners use the same FontSizes array, so a stored position means
                        // the same step for each of them.
                        PickArabic.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                        Spinner     SpinnerArabicTypeName    =  dialog.FindViewById<Spinner>(Resource.Id        .s_d_s_SpinnerArabicTypeName    );
                        //arabic size spinner
                        ArrayAdapter PickArabicSize = ArrayAdapter.CreateFromResource(
                        context, Resource.Array.FontSizes, Android.Resource.Layout.SimpleSpinnerItem);
                        PickArabicSize.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                        Spinner     SpinnerArabicTextSizeAdjustment    =  dialog.FindViewById<Spinner>(Resource.Id        .s_d_s_SpinnerArabicTextSizeAdjustment    );

                        //English size spinner
                        ArrayAdapter PickEnglishSize = ArrayAdapter.CreateFromResource(
                        context, Resource.Array.FontSizes, Android.Resource.Layout.SimpleSpinnerItem);
                        PickEnglishSize.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                        Spinner     SpinnerEnglishTextSizeAdjustment    =  dialog.FindViewById<Spinner>(Resource.Id        .s_d_s_SpinnerEnglishTextSizeAdjustment    );


                        SpinnerArabicTypeName.Adapter           =PickArabic;
                        SpinnerArabicTextSizeAdjustment.Adapter =PickArabicSize;
                        SpinnerEnglishTextSizeAdjustment.Adapter=PickEnglishSize;


                        // Settings ids 17, 18 and 19 hold the selected positions of the Arabic
                        // font, Arabic size and English size spinners; each is restored with
                        // SetSelection before its handler is attached.
                        Database db=new Database();
                        int index20=db.GetIntQuery("Select value from settings where id =17;");
                        // A spinner can still report this selection once it is laid out, which
                        // runs the handler and writes the same value back.
                        SpinnerArabicTypeName.SetSelection(index20);
                        SpinnerArabicTypeName.ItemSelected+=(sender2,e2)=>//Arabic
                        {
                            // The spinner position, an int, is concatenated straight into the
                            // update statement.
                            db.ExecuteQuery("update settings set value = "+e2.Position+" where id =17;");

                            // Positions 0 to 3 each pick a font file; any other position still
                            // stores its number but leaves SavedArabicTypeName as it was.
                            if(e2.Position==0)
                                MyGlobals.SavedArabicTypeName="DroidNaskh-Regular.ttf";
                            else if(e2.Position==1)
                                MyGlobals.SavedArabicTypeName="pdms_islamicfont.ttf";
                            else if(e2.Position==2)
                                MyGlobals.SavedArabicTypeName="muhammadFon.ttf";
                            else if(e2.Position==3)
                                MyGlobals.SavedArabicTypeName="KacstOffice.ttf";

                            if(RestartMsg)
                            {
                            	MyToast.Show(context,"Restart app for changes to take effect",ToastLength.Short);
                            }
                        };

                        int index21=db.GetIntQuery("Select value from settings where id =18;");
                        SpinnerArabicTextSizeAdjustment.SetSelection(index21);
                        SpinnerArabicTextSizeAdjustment.ItemSelected+=(sender2,e2)=>//Arabic Size
                        {
                            db.ExecuteQuery("update settings set value = "+e2.Position+" where id =18;");
                            // The adjustment is position times density times 4: position 2 on a
                            // screen with density 1.5 gives 2*1.5*4 = 12, and position 0 gives 0.
                            MyGlobals.ArabicFontAdjustment=e2.Position*((context.Resources.DisplayMetrics.Density*4));
                            if(RestartMsg)
                            {
                            	MyToast.Show(context,"Restart app for changes to take effect",ToastLength.Short);
                            }
                        };

                        int index22=db.GetIntQuery("Select value from settings where id =19;");
                        SpinnerEnglishTextSizeAdjustment.SetSelection(index22);
                        SpinnerEnglishTextSizeAdjustment.ItemSelected+=(sender2,e2)=>//English Size
                        {
                            db.ExecuteQuery("update settings set value = "+e2.Position+" where id =19;");
                            // English uses a factor of 2, so the same position 2 at density 1.5
                            // gives 6, half the Arabic step.
                            MyGlobals.EnglishFontAdjustment=e2.Position*((context.Resources.DisplayMetrics.Density*2));

                            if(RestartMsg)
                            {
                            	MyToast.Show(context,"Restart app for changes to take effect",ToastLength.Short);
                            } 
                            // The flag is set after the toast check, so the first English size
                            // selection in a dialog never shows the toast.
                            RestartMsg=true;
                        };



                        dialog.Show();
                    }
                    // Another separate if: position 12 is tested on every click, and its else-if
                    // chain covers positions 4 to 7.
                    if(position==12)//About
                    {
                        context.StartActivity(typeof(AboutUs));
                    }
                    else if(position==4)//feedback
                    {
                        context.StartActivity(typeof(Feedback));
                    }

                    else if(position==5)
                    {
                        Intent intent;
                        try
                        {
                            // GetPackageInfo throws when the package is not installed, which sends
                            // control to the catch and the web address; its result is not
                            // otherwise used.
                            context.PackageManager.GetPackageInfo("com.facebook.katana", 0);
                            intent = new Intent(Intent.ActionView, Uri.Parse("fb://page/000000000000000"));
                        }
                        catch(Exception)
                        {
                            //open in browser if the app is not installed
                            intent = new Intent(Intent.ActionView, Uri.Parse("http://m.facebook.com/ExamplePage"));
                        }
                        context.StartActivity(intent);
                    }
                    else if(position==6)
                    {
                        Intent intent;
                        try
                        { 
                            intent = new Intent(Intent.ActionView, Uri.Parse("https://t.me/ExampleChannel"));

							 // The intent is built first and then pinned to the installed app's
							 // package; if the lookup throws, the catch replaces the whole intent,
							 // so the web fallback carries no package.
							 string package = context.PackageManager.GetPackageInfo("org.telegram.messenger", 0).PackageName;
    						intent.SetPackage(package);
                        }
                        catch(Exception)
                        {
                            //open in browser if the app is not installed
                            intent = new Intent(Intent.ActionView, Uri.Parse("http://www.telegram.me/ExampleChannel"));
                        }
                        context.StartActivity(intent);
                    }
                    else if(position==7)
                    {
                        Intent intent;
                        try
                        {
                            // Same pattern as above: the lookup only decides between the app link
                            // and the web link.
                            context.PackageManager.GetPackageInfo("com.google.android.youtube", 0);
							intent=new Intent(Intent.ActionView,Uri.Parse("vnd.youtube://channel/UCexamplechannel000000000"));
                        }
                        catch(Exception)
                        {
                            //open in browser if the app is not installed
                            intent = new Intent(Intent.ActionView, Uri.Parse("https://www.youtube.com/channel/UCexamplechannel000000000"));
                        }
                        context.StartActivity(intent);
                    }
                    // A separate if again, tested after the chain for positions 12 and 4 to 7;
                    // with its else-if branches it covers positions 8 to 11.
                    if(position==8)//Share App
                    {
                        String message=
                        "<br/>Asalmualikum brothers and sisters,"+"<p/>"+
                        " I have found this islamic app very usefull. It contains almost everthing that we need in our daily life as muslims. It has: "+"<p/>"+
                        "Worldwide Prayer Times for (Fajir, Sunrise, Ishraq, Midday, Dhuhr, Asr, Sunset, Magrib, Awwabin, Isha, Tahajjud), 40000 Hadith, Sahih Bukhari, Sahih Muslim, Abu Dawood, Jamail Tirmidhi, Ibn Majah, An Nasai, Nawawi, Malik Muwatta, Riyad us Saliheen, Qudsi Hadith, Al Adab Al Mufrad, Shamail Tirmidhi, Juz Amma, Hisnul Muslim, Munajat-e-Maqbool, Asma ul Husna, Salah, Durood, Dua, Kalimah, Sunnah, Dhikr, Prophet Stories, Basic Terms of Islam "+"<p/>" +
                        "<font color='#ffa600'>You can download Islam.do app from Google Playstore</font>"+"<br/>";

                        // Transparent receives two headers and a body text as extras; the texts
                        // carry HTML tags, and Text1 and Text2 are left empty.
                        Intent i= new Intent(context,typeof(Transparent));
                        i.PutExtra("Header0","The Most Popular Islamic App");
                        i.PutExtra("Header1","<font color='#ffffff'>Islam.do</font>");
                        i.PutExtra("Text1","");
                        i.PutExtra("Text2","");
                        i.PutExtra("Text3",message);
                        // The share screen opens in a new task and is kept out of the recent-apps
                        // list.
                        i.AddFlags(ActivityFlags.ExcludeFromRecents|ActivityFlags.NewTask);
                        context.StartActivity(i);
                    }
                    else if(position==9)//rate app
                    {
                        Intent intent = new Intent(Intent.ActionView, Uri.Parse("https://play.google.com/store/apps/details?id=com.calrania"));
                        context.StartActivity(intent);
                    }
                    else if(position==10)//Help
                    {

                         context.StartActivity(typeof(Help));
                    }
                    else if(position==11)//Permissions
                    {
                         Intent intent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS");
                         // The package URI names this app, so the system opens this app's own
                         // details page, where its permissions can be changed.
                         intent.SetData(Android.Net.Uri.Parse("package:" + context.PackageName));
                         context.StartActivity(intent);
                    }
                };  
            } 
            return convertView;
        }
        public override int Count
        {
            // The row count comes only from headings.
            get { return headings.Count(); }
            
        }
        public override string this[int index]
        {
            // The indexer returns only the heading; sub-headings are read only inside GetView.
            get { return headings[index]; }
        }
    }
}
