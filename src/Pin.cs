/*
 * Lists the user's pinned items. Setup runs on the UI thread and shows "Loading...". A thread-pool
 * task then reads the pinned hadiths and extra content plus a pin count from the database. The
 * results are handed back to the UI thread to fill the list adapter and the count text.
 */
using System;
using System.Linq;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using HadithCore;

namespace CalraNia
{
    [Activity(Label = "Help")]
    public class Pin : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            IntiatizePins();
        }
        /// <summary>
        /// The no-title feature has to be requested before SetContentView, so both stay at the
        /// start of this method.
        /// </summary>
        void IntiatizePins()
        {
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.FavouriteDesign);
            FindViewById<TextView>(Resource.Id.Title).Text = "My Pins";
            TextView LoadingPinCount = FindViewById<TextView>(Resource.Id.PinCount);
            LoadingPinCount.Text = "Loading...";
            // The database work runs off the UI thread; every view change inside it is wrapped in
            // RunOnUiThread.
            ThreadPool.QueueUserWorkItem(d =>{
                // The union merges pinned hadiths (ContentType 1) and pinned extra content
                // (ContentType 2) into PinItem rows, each joined to pinned by its favorite id and
                // carrying its pin and chapter positions.
                string query = "SELECT HADITH.HadithID as ContentID, (select bookname from book where book.bookid = hadith.BookID) as ContentName, HADITH.BookID as ContentNameID, (select chaptername from chapter where chapter.chapterid = hadith.ChapterID and chapter.bookid = hadith.BookID) as ContentChapterName, HADITH.chapterID as ContentChapterID, (select count(*) from pinned where pinned.pinid= hadith.favoriteid) as IsPinned, (select PinPosition from pinned where pinned.pinid= hadith.favoriteid) as PinPosition, (select ChapterPosition from pinned where pinned.pinid= hadith.favoriteid) as ChapterPosition, Hadith.favoriteid as FavoriteID, 1 as ContentType FROM  hadith, pinned where hadith.favoriteid = pinned.pinid and TYPE =1 UNION SELECT EXTRACONTENT.ContentID, (SELECT EXTRA.extraname from EXTRA where EXTRA.extraid = EXTRACONTENT.extraid) as ContentName, EXTRACONTENT.extraid as ContentNameID, (SELECT EXTRACHAPTER.extrachaptername from EXTRACHAPTER where EXTRACHAPTER.extrachapterid= EXTRACONTENT.extrachapterid and EXTRACHAPTER.extraid = EXTRACONTENT.extraid) as ContentChapterName, EXTRACONTENT.extrachapterid as ContentChapterID, (select count(*) from pinned where pinned.pinid= EXTRACONTENT.favoriteid) as IsPinned, (select PinPosition from pinned where pinned.pinid= EXTRACONTENT.favoriteid) as PinPosition, (select ChapterPosition from pinned where pinned.pinid= EXTRACONTENT.favoriteid) as ChapterPosition, EXTRACONTENT.favoriteID as FavoriteID, 2 as ContentType FROM EXTRACONTENT,pinned WHERE EXTRACONTENT.favoriteID = pinned.pinid and Type =2 ;";
                string countQuery = "Select count(*) from pinned;";
                Database DB = new Database();

                var PinnedItems = DB.GetQuery<PinItem>(query);
                // The count is taken from the whole pinned table, not from the rows the union
                // returned.
                string PinCount = DB.GetIntQuery(countQuery).ToString();
                DB = null;
                    RunOnUiThread(() => {
                        LoadingPinCount.Text = "";
                var listview = FindViewById<ListView>(Resource.Id.flistview);
                listview.Adapter = new PinListAdapter(this, PinnedItems,string.Empty);
                PinnedItems = null;

                var numberPins = FindViewById<TextView>(Resource.Id.numberPins);
                        // The count is compared as a string, so zero pins shows the empty message
                        // and any other value shows the total.
                        if (PinCount =="0" )
                        {
                            numberPins.Text = "No item pinned right now.";
                        }
                        else
                        {
                            numberPins.Text = "Total of "+PinCount+" items's pinned";
                        }
                     });
              
           });
        }
    }
}
