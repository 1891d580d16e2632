/*
 * Shows a titled list of books read from the Book table and opens BookReader for the tapped book.
 * OnCreateView inflates the layout and keeps the list and title views in fields. OnActivityCreated
 * then runs InitializeApp, which needs those fields to be set already, to fill the list through
 * BookMenuListAdapter and attach the click handler.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Content;

namespace CalraNia
{
    public class BookListFragment : Fragment
    {
        ListView lview;
        MyTextView mtv;
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate (Resource.Layout.books_book_list, null);
            lview = view.FindViewById<ListView> (Resource.Id.books_blist);
            mtv = view.FindViewById<MyTextView> (Resource.Id.books_tv);
            return view;
        }
        public override void OnActivityCreated (Bundle savedInstanceState)
        {
            base.OnActivityCreated (savedInstanceState);
            InitializeApp (Activity); 
        }
        void InitializeApp (Context context)
        { 
            Database db = new Database ();
            mtv.Text = "Books";


            List<HadithCore.Book>   bookList    = db.GetQuery<HadithCore.Book> ("SELECT BookId, BookName FROM Book;");
            lview.Adapter = new BookMenuListAdapter (Activity, bookList);


            lview.ItemClick += (object sender, Android.Widget.AdapterView.ItemClickEventArgs e) => { 
                // The book is read back from the adapter at the clicked position, so it follows
                // the row order of bookList as returned by the query.
                HadithCore.Book     book    = ((sender as ListView).Adapter as BookMenuListAdapter) [e.Position];
                Intent i = new Intent (context, typeof(BookReader));
                // BookID and the ContentType value of 1 are sent as strings, not as numbers.
                i.PutExtra ("ContentNameID", book.BookID.ToString ());
                i.PutExtra ("ContentName", book.BookName.ToString ());
                i.PutExtra ("ContentType", "1");
                StartActivity (i);
            };  
        }
    }
}
