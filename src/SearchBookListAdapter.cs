/*
 * Lists books for search, each with a switch backed by the settings row whose id is the book's
 * BookID. GetView builds every row afresh, sets the switch from that row's value, and attaches a
 * click handler that writes 1 or 0 back when the switch is tapped.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using HadithCore;
using Java.Sql;
using Android.Content.PM;
using Com.Google.Android.Gms.Ads;
using Android.Net;
using static Android.Print.PrintAttributes;
using Android.Preferences;
using Android.Content.Res;
using Android.Support.V4.Content;
using Android.Views.InputMethods;

namespace CalraNia
{
    class SearchBookListAdapter : BaseAdapter<Book>
    {
        List<Book> items;
        Activity context;

        public SearchBookListAdapter(Activity context, List<Book> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            View view = convertView;
            // convertView is replaced by a new inflation, so rows are never reused and each bind
            // gets a fresh switch with exactly one handler.
            view = context.LayoutInflater.Inflate(Resource.Layout.SearchBookListRow, null);
            view.FindViewById<TextView>(Resource.Id.BookLabel).Text = items[position].BookName;
            ToggleButton BookSwitch = view.FindViewById<ToggleButton>(Resource.Id.BookSwitch);
            Database mydb = new Database();

            // Only a stored value of exactly 1 shows the switch on; any other value shows it off.
            if (mydb.GetIntQuery("Select value from settings where id =" + items[position].BookID.ToString() + ";") == 1)
                BookSwitch.Checked = true;
            else
                BookSwitch.Checked = false;

            // The handler closes over this call's position and database object, so each switch
            // always writes to its own book's setting.
            BookSwitch.Click += delegate
            {
                // Click fires after the toggle flips, so Checked is the state the user chose.
                if(BookSwitch.Checked)
                    mydb.ExecuteQuery("update settings set value = 1 where id =" + items[position].BookID.ToString() + " ;");
                else
                    mydb.ExecuteQuery("update settings set value = 0 where id =" + items[position].BookID.ToString() + " ;");
                
            };

            return view;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Book this[int index]
        {
            get { return items[index]; }
        }
    }
}
