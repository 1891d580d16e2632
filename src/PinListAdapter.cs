/*
 * Binds a list of PinItem entries to rows that show a name, a chapter label and a pin button.
 * Tapping a row opens the BookReader activity with the item's location passed as string extras.
 * Tapping the pin button inserts or deletes a row in the pinned table and swaps the icon. Each row
 * view keeps a PinViewHolder in its Tag, so recycled views skip the lookups and only need their
 * click handlers swapped. Toggles are recorded per position in pinChange rather than written back
 * to the items list, and GetView consults that record first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using HadithCore;

namespace CalraNia
{
	/// <summary>
	/// Row positions double as item ids, and the position is also the key used for pin toggles.
	/// </summary>
	class PinListAdapter : BaseAdapter<PinItem>
	{

		//List of content of type Comments,Hadith,Pin

		private List<PinItem> items;
		//Context of the main activity
		private Activity context;
		//keyword that has has been used to search
		private Dictionary<int, Boolean> pinChange = new Dictionary<int, Boolean> ();
		private string keyword = string.Empty;

		//Constructor that sets the context and items
		public PinListAdapter (Activity context, List<PinItem> items, string keyword) 
		{
			this.context = context;
			this.items = items;
		}

		public override long GetItemId (int position)
		{
			return position;
		}


		public override View GetView (int position, View convertView, ViewGroup parent) 
		{
			PinViewHolder holder = null;

			//one time view setting
			if (convertView == null) 
			{
				convertView = context.LayoutInflater.Inflate (Resource.Layout.listpinner, null);
				holder = new PinViewHolder ();
				holder.ContentName = convertView.FindViewById<MyTextView> (Resource.Id.ContentName);
				holder.ContentChapter = convertView.FindViewById<MyTextView> (Resource.Id.ContentChapter);
				holder.PinButton = convertView.FindViewById<ImageView> (Resource.Id.PinButton);
				holder.PinLayout = convertView.FindViewById<LinearLayout> (Resource.Id.PinLayout);
				// The lambdas capture this holder, and they are stored so the exact same delegates
				// can be removed later when the view is recycled.
				holder.PinHandler = (s, e) => NativePinHandler(s, e, holder);
				holder.OpenPinHandler = (s, e) => NativeOpenPinHandler(s, e, holder);

				convertView.Tag = holder;
			}

			//recycled views from viewgroup
			if(holder == null)
			{
				// A recycled view already has the handlers from its previous row attached. They
				// are removed here before being added again below; otherwise a single tap would
				// fire once for each row the view had ever shown.
				holder = (PinViewHolder)convertView.Tag;
				holder.PinLayout.Click -= holder.OpenPinHandler;
				holder.PinButton.Click -= holder.PinHandler;
			}

			PinItem c = items[position];
			holder.Favoriteid = c.FavoriteID;
			holder.Pinid = c.FavoriteID;
			holder.ContentType = c.ContentType;
			holder.ContentName.Text = c.ContentName;
			holder.ContentChapter.Text = c.ContentChapterName + " - " + c.ContentID.ToString();
			holder.ContentID = c.ContentID;
			holder.PinPosition = c.PinPosition;
			holder.ContentChapterID = c.ChapterPosition;
			holder.ContentNameID = c.ContentNameID;

			// The plain tag holds the pinned state as 0 or 1, and the keyed tag holds the row
			// position that NativePinHandler uses as its pinChange key.
			holder.PinButton.Tag = c.IsPinned;
			holder.PinButton.SetTag (Resource.Id.PinButton, position);
			holder.PinButton.Click += holder.PinHandler;
			holder.PinLayout.Click += holder.OpenPinHandler;


			// A toggle made in this adapter overrides the item's stored IsPinned. For example, if
			// row 3 has IsPinned 0 and the user pins it, pinChange[3] becomes true, so scrolling
			// back to row 3 shows the marked icon.
			if (pinChange.ContainsKey (position)) 
			{
				if (pinChange [position]) {
					
					holder.PinButton.Tag = 1;
					holder.PinButton.SetImageResource (Resource.Drawable.markedicon);

				} else {
					holder.PinButton.Tag = 0;
					holder.PinButton.SetImageResource (Resource.Drawable.pinnericon);
				}
			} 
			else if(holder.PinButton.Tag.Equals(0))
			{
				holder.PinButton.Tag = 0;
				holder.PinButton.SetImageResource (Resource.Drawable.pinnericon);
			}
			else
			{
				holder.PinButton.Tag = 1;
				holder.PinButton.SetImageResource (Resource.Drawable.markedicon);
			}

			return convertView;
		}

		private void NativeOpenPinHandler(object sender, EventArgs e, PinViewHolder holder)
		{
			// Every extra is sent as a string, so the reader activity must parse the numbers back.
			Intent book_reader = new Intent (context, typeof(BookReader));//specify the activity name
			book_reader.PutExtra ("pin", true);
			book_reader.PutExtra ("ContentNameID", holder.ContentNameID.ToString ());
			book_reader.PutExtra ("ContentName", holder.ContentName.Text.ToString ());
			book_reader.PutExtra ("ContentChapterID", holder.ContentChapterID.ToString ());
			book_reader.PutExtra ("PinPosition", holder.PinPosition.ToString ());
			book_reader.PutExtra ("ContentType", holder.ContentType.ToString ());
			context.StartActivity(book_reader);
		}


		//holds information
		private class PinViewHolder : Java.Lang.Object 
		{
			public MyTextView ContentName;
			public MyTextView ContentChapter;
			public ImageView PinButton;
			public LinearLayout PinLayout;
			public EventHandler PinHandler;
			public EventHandler OpenPinHandler;
			public int Favoriteid;
			public int Pinid;
			public int ContentID;
			public int PinPosition;
			public int ContentNameID;
			public int ContentChapterID;
			public String ContentType;
		}

		//pins or marks a hadith/comment and adds it to the db	
		private void NativePinHandler(object sender2, EventArgs e2, PinViewHolder holder)
		{
			Database db = new Database ();

			// Tag 0 pins the item and tag 1 unpins it; any other tag value leaves the button and
			// the database unchanged.
			if (holder.PinButton.Tag.Equals (0)) 
			{
				holder.PinButton.SetImageResource (Resource.Drawable.markedicon);
				holder.PinButton.Tag = 1;

				//save pin to the DB
				db.ExecuteQuery ("insert into pinned values ('" + holder.Favoriteid.ToString() + "','" + SqlText (holder.ContentType) + "','" + holder.ContentChapterID.ToString () + "','" + holder.PinPosition.ToString () + "');");

				// The outcome is stored under the row position so that a later GetView for the
				// same position shows this state.
				if (pinChange.ContainsKey ((int)holder.PinButton.GetTag (Resource.Id.PinButton))) 
				{
					pinChange [(int)holder.PinButton.GetTag (Resource.Id.PinButton)] = true;
				}
				else
				{
					pinChange.Add ((int)holder.PinButton.GetTag(Resource.Id.PinButton), true);
				}


			} 
			else if(holder.PinButton.Tag.Equals(1)) 
			{

				holder.PinButton.SetImageResource (Resource.Drawable.pinnericon);
				holder.PinButton.Tag = 0;

				//remove pin from DB
				db.ExecuteQuery ("Delete from pinned where pinid ='" + holder.Favoriteid.ToString () + "' and type = '" + SqlText (holder.ContentType) + "';");

				if (pinChange.ContainsKey ((int)holder.PinButton.GetTag (Resource.Id.PinButton))) 
				{
					pinChange [(int)holder.PinButton.GetTag (Resource.Id.PinButton)] = false;
				}
				else
				{
					pinChange.Add ((int)holder.PinButton.GetTag(Resource.Id.PinButton), false);
				}


			}

			db = null;
		}

		//doubles single quotes so the value can sit inside a quoted SQL literal
		private static string SqlText(string value)
		{
			// A null value becomes empty, so the SQL literal becomes two adjacent quotes.
			return value == null ? string.Empty : value.Replace ("'", "''");
		}


		/// <summary>
		/// Replaces the second paramenter "pattern" from first one "original" and replaces with the third one "replacement"
		/// </summary>

		private static string ReplaceEx(string original, string pattern, string replacement)
		{
			// Matching is case-insensitive because both strings are upper-cased, and the
			// replacement text is inserted exactly as given.
			int count = 0, position0 = 0, position1 = 0;
			string upperString = original.ToUpper();
			string upperPattern = pattern.ToUpper();
			// The buffer is sized for the most matches that can fit, which is original.Length /
			// pattern.Length. For example, "abcABC" with pattern "b" and replacement "xy" gives
			// inc = 6 * 1 = 6, a 12-char buffer, and the result "axycAxyC".
			int inc = (original.Length / pattern.Length) * (replacement.Length - pattern.Length);
			char[] chars = new char[original.Length + (inc < 0 ? 0 : inc)];
			while ((position1 = upperString.IndexOf(upperPattern, position0)) != -1)
			{
				for (int i = position0; i < position1; ++i)
					chars[count++] = original[i];
				for (int i = 0; i < replacement.Length; ++i)
					chars[count++] = replacement[i];
				position0 = position1 + pattern.Length;
			}
			// If there was no match, position0 is still 0 and the original string is returned
			// unchanged.
			if (position0 == 0) return original;
			for (int i = position0; i < original.Length; ++i)
				chars[count++] = original[i];
			return new string(chars, 0, count);
		}

		//count of the list of the ite,s
		public override int Count 
		{
			get 
			{
				// This reads the live list, so adding to or removing from the list passed in
				// changes the row count.
				return items.Count;
			}
		}

		//turns the position of element in the list to the actual element itself
		public override PinItem this[int index] 
		{
			get 
			{
				return items[index];
			}
		}

	}
}
