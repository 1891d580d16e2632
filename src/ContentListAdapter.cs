/*
 * Binds ContentItem rows that show a name, a chapter line, Arabic, English and meaning texts, with
 * optional search-word highlighting and copy, share, favorite and pin buttons. Favorite and pin
 * clicks write to the favorite and pinned tables and record the new state in favChange or
 * pinChange, keyed by row position. GetView checks these records before the item's own flags,
 * because the handlers never update the items. Each button keeps its on/off state in its plain Tag
 * as 0 or 1, and its row position in a keyed tag. Share hands the displayed texts to the
 * Transparent activity; copy places them on the clipboard.
 */
using System;
using System.Collections.Generic;
using HadithCore;
using Android.Widget;
using Android.App;
using Android.Views;
using Android.Graphics;
using Android.Text;

using CalraNia;
using Android.Content;
using Android.Text.Method;
using Android.OS;

using Java.IO;
using System.IO;
using Android.Net;
using System.Text.RegularExpressions;

namespace CalraNia
{    
	class ContentListAdapter : BaseAdapter<ContentItem>
	{
		List<ContentItem> items;
		Activity context;
        /// <summary>
        /// Copied into each new holder. It is written into every pinned row and decides whether
        /// GetView makes the pin button visible.
        /// </summary>
        int ChapterPosition;
         /// <summary>
         /// Favorite toggles made through this adapter, keyed by row position (true means now
         /// favorited). This survives row recycling and overrides ContentItem.IsFavorite whenever
         /// that position is drawn again.
         /// </summary>
         Dictionary<int, bool> favChange = new Dictionary<int,bool>();
         /// <summary>
         /// Pin toggles keyed by row position, used the same way as favChange but overriding
         /// ContentItem.IsPinned.
         /// </summary>
         Dictionary<int, bool> pinChange = new Dictionary<int,bool>();
         /// <summary>
         /// Space-separated words to highlight. An empty or all-whitespace value turns highlighting
         /// off.
         /// </summary>
         string keyword = string.Empty;

        public ContentListAdapter(Activity context, List<ContentItem> items,string keyword,int chapterPosition)
		{
			this.context = context;
			this.items = items;
            this.keyword = keyword;
            this.ChapterPosition = chapterPosition;
            Database db = new Database();
		}
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Creates or recycles a row. It then rebinds the texts, the highlighting, the four button
        /// handlers and the button icons for the item at position.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder = null;
            // On a row's first use, child views are looked up once. The handler lambdas close over
            // this holder, so a click acts on whichever item the holder shows at that moment.
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.ContentHome, null);
                holder = new ViewHolder();
                holder.ContentName = convertView.FindViewById<MyTextView>(Resource.Id.ContentName);
                holder.ContentChapter = convertView.FindViewById<MyTextView>(Resource.Id.ContentChapter);
                holder.ArabicText = convertView.FindViewById<MyTextView>(Resource.Id.ArabicText);
                holder.EnglishText = convertView.FindViewById<MyTextView>(Resource.Id.EnglishText);
                holder.Meaning = convertView.FindViewById<MyTextView>(Resource.Id.Meaning);
                holder.CopyButton = convertView.FindViewById<ImageView>(Resource.Id.CopyButton);
                holder.FavButton = convertView.FindViewById<ImageView>(Resource.Id.FavButton);
                holder.ShareButton = convertView.FindViewById<ImageView>(Resource.Id.ShareButton);
                holder.PinButton = convertView.FindViewById<ImageView>(Resource.Id.PinButton);
                holder.ChapterPosition = ChapterPosition;
                // The delegates are stored so the same instances can be removed on recycle. A new
                // lambda would not match on unsubscribe.
                holder.Handler = (s, e) => FavoriteHandler(s, e, holder);
                holder.ShareHandler = (s, e) => NativeShareHandler(s,e,holder);
                holder.CopyHandler = (s, e) => NativeCopyHandler(s, e, holder);
                holder.PinHandler = (s, e) => NativePinHandler(s, e, holder);

                // The Arabic font is set only when a row is inflated, so a changed
                // MyGlobals.SavedArabicTypeName reaches only newly inflated rows.
                holder.ArabicText.SetCustomFont("Fonts/" + MyGlobals.SavedArabicTypeName);
                convertView.Tag = holder;
            }

            if (holder == null)
            {
                holder = (ViewHolder)convertView.Tag;
                // Detaching the previous bind's handlers keeps each button at one subscription.
                // Two favorite handlers would toggle 0→1 and then 1→0 on a single tap.
                holder.FavButton.Click -= holder.Handler;
                holder.ShareButton.Click -= holder.ShareHandler;
                holder.CopyButton.Click -= holder.CopyHandler;
                holder.PinButton.Click -= holder.PinHandler;
            }

			// A row without Arabic text collapses the Arabic block to 0×0. The else branch must
			// restore full width and wrapped height, because a recycled row may have been
			// collapsed.
			if(string.IsNullOrEmpty(items[position].ArabicText))
			{
                holder.ArabicLayout = convertView.FindViewById<LinearLayout>(Resource.Id.ArabicLayout);
				holder.ArabicLayout.LayoutParameters = new LinearLayout.LayoutParams (0, 0);
			}
            else
            {
                holder.ArabicLayout = convertView.FindViewById<LinearLayout>(Resource.Id.ArabicLayout);
                holder.ArabicLayout.LayoutParameters = new LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.WrapContent);
            }
			var item = items[position];
            // Both the favorite and pin database records use the item's FavoriteID as their id.
            holder.Favoriteid = item.FavoriteID;
            holder.Pinid = item.FavoriteID;
			holder.ContentType = item.ContentType;
            holder.PinPosition = position;

            holder.ContentName.Text = (item.ContentName);
            // The chapter name and content id are joined by " - ", e.g. "Faith - 12".
            holder.ContentChapter.Text = (item.ContentChapterName +" - "+item.ContentID);

				// Highlighting runs only if the keyword has at least one non-space character.
				if (!String.IsNullOrEmpty (keyword) && !String.IsNullOrWhiteSpace (keyword)) {
						// A missing text is highlighted as an empty one.
						string englishtext = item.EnglishText ?? string.Empty;
						string arabictext = item.ArabicText ?? string.Empty;
						string meaningtext = item.Meaning ?? string.Empty;

						// Each word is wrapped case-insensitively in an orange bold font tag.
						// Regex.Escape keeps characters such as '.' or '+' literal, and $1 puts
						// back the matched text in its original case. For example, "mercy" turns
						// "Mercy" into "<font …><b>Mercy</b></font>".
						foreach (var word in keyword.Trim().Split(' '))
						{
							englishtext = Regex.Replace (englishtext, "(?i)(" + Regex.Escape (word) + ")",
								"<font color='#ffa600'><b>$1</b></font>");
							arabictext = Regex.Replace (arabictext, "(?i)(" + Regex.Escape (word) + ")",
								"<font color='#ffa600'><b>$1</b></font>");
							meaningtext = Regex.Replace (meaningtext, "(?i)(" + Regex.Escape (word) + ")",
								"<font color='#ffa600'><b>$1</b></font>");
						}
						// The highlighted strings are parsed as HTML, so markup already present in
						// the item texts is rendered as well.
						holder.EnglishText.TextFormatted = (Html.FromHtml(englishtext) as Java.Lang.ICharSequence);
						holder.ArabicText.TextFormatted = (Html.FromHtml(arabictext) as Java.Lang.ICharSequence);
						holder.Meaning.TextFormatted = (Html.FromHtml(meaningtext) as Java.Lang.ICharSequence);
				}
				else{
				holder.ArabicText.TextFormatted = (Html.FromHtml (item.ArabicText) as Java.Lang.ICharSequence);
				holder.EnglishText.TextFormatted = (Html.FromHtml (item.EnglishText) as Java.Lang.ICharSequence);
				holder.Meaning.TextFormatted = (Html.FromHtml (item.Meaning) as Java.Lang.ICharSequence);
				}

				// The tags start from the item's stored flags. The checks below replace them only
				// for positions toggled since the adapter was created.
				holder.FavButton.Tag = item.IsFavorite;
                holder.PinButton.Tag = item.IsPinned;
                // The position goes under a keyed tag so the plain Tag stays free for the 0/1
                // state. The handlers read it back to key favChange and pinChange.
                holder.FavButton.SetTag(Resource.Id.FavButton, position);
                holder.PinButton.SetTag(Resource.Id.PinButton, position);
                // Handlers are attached on every bind, which matches the removal done when a row
                // is recycled.
                holder.FavButton.Click += holder.Handler;
                holder.ShareButton.Click += holder.ShareHandler;
                holder.CopyButton.Click += holder.CopyHandler;
                holder.PinButton.Click += holder.PinHandler;

				
                if (holder.ChapterPosition != 777777) // Not a custom list
                {
                    // Nothing here hides the button, so for a custom list it keeps whatever
                    // visibility the ContentHome layout gives it.
                    holder.PinButton.Visibility = ViewStates.Visible;              
                }

                // A recorded toggle wins over the item's flag: true draws favorite_red, false
                // draws favorite.
                if (favChange.ContainsKey(position))
                {
                    if (favChange[position])
                    {
                        holder.FavButton.Tag = 1;
                        holder.FavButton.SetImageResource(Resource.Drawable.favorite_red);
                    }
                    else
                    {
                        holder.FavButton.Tag = 0;
                        holder.FavButton.SetImageResource(Resource.Drawable.favorite);
                     }
                }
				else
				{
					// This normalises the stored flag. A value of 0 keeps the plain favorite icon;
					// any other value is stored as 1 with favorite_red, so the click handler only
					// ever sees 0 or 1.
					if (holder.FavButton.Tag.Equals (0)) {
						holder.FavButton.Tag = 0;
						holder.FavButton.SetImageResource (Resource.Drawable.favorite);
					} else {
						holder.FavButton.Tag = 1;
						holder.FavButton.SetImageResource (Resource.Drawable.favorite_red);
					}            
                }

                // For pins the mapping is true or 1 → pin icon, false or 0 → pin_in icon.
                if (pinChange.ContainsKey(position))
                {
                    if (pinChange[position])
                    {
                        holder.PinButton.Tag = 1;
                        holder.PinButton.SetImageResource(Resource.Drawable.pin);
                    }
                    else
                    {
                        holder.PinButton.Tag = 0;
                        holder.PinButton.SetImageResource(Resource.Drawable.pin_in);
                    }
                }
                else
                {
                    if (holder.PinButton.Tag.Equals(0))
                    {
                        holder.PinButton.Tag = 0;
                        holder.PinButton.SetImageResource(Resource.Drawable.pin_in);
                    }
                    else
                    {
                        holder.PinButton.Tag = 1;
                        holder.PinButton.SetImageResource(Resource.Drawable.pin);
                    }
                }

            convertView.SetOnClickListener(null);

            return convertView;
        }

        /// <summary>
        /// Reads the texts currently shown in the holder's views rather than the ContentItem, so
        /// HTML markup is already stripped. They go to the Transparent activity as extras Header0,
        /// Header1, Text1, Text2 and Text3.
        /// </summary>
        void NativeShareHandler(object sender, EventArgs e,ViewHolder holder)
        {
            var intent = new Intent(context, typeof(Transparent));
            intent.PutExtra("Header0", holder.ContentName.Text);
            intent.PutExtra("Header1", holder.ContentChapter.Text);
            intent.PutExtra("Text1", holder.ArabicText.Text);
            intent.PutExtra("Text2", holder.EnglishText.Text);
            intent.PutExtra("Text3", holder.Meaning.Text);
            // ExcludeFromRecents keeps the started activity out of the recent apps list.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ExcludeFromRecents);
            context.StartActivity(intent);
        }

        /// <summary>
        /// Draws the view at its current laid-out size into a new ARGB_8888 bitmap. A view not yet
        /// laid out has width or height 0, and Bitmap.CreateBitmap throws for that.
        /// </summary>
        public Bitmap createViewBitmap(View v) {

            Bitmap bitmap = Bitmap.CreateBitmap(v.Width, v.Height,
                    Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            v.Draw(canvas);
            return bitmap;
        }

        /// <summary>
        /// Draws the view into a bitmap of the given size instead of the view's own size. Note the
        /// parameter order (height, then width), which is swapped when passed to CreateBitmap.
        /// </summary>
        private Bitmap getBitmapFromView(View view, int height, int width)
        {
            //Define a bitmap with the same size as the view
            Bitmap returnedBitmap = Bitmap.CreateBitmap(width,height, Bitmap.Config.Argb8888);
            //Bind a canvas to it
            Canvas canvas = new Canvas(returnedBitmap);
            //Get the view's background
            Android.Graphics.Drawables.Drawable bgDrawable =view.Background;
            // The canvas is filled with the transparentx color first, so pixels the view does not
            // paint take that color.
            canvas.DrawColor(new Android.Graphics.Color(Android.Support.V4.Content.ContextCompat.GetColor(context, Resource.Color.transparentx)));

            view.Draw(canvas);
            return returnedBitmap;
        }
        
        /// <summary>
        /// Cancels the dialog as soon as it is shown. Cancel raises the dialog's cancel event.
        /// </summary>
        private void Dialog_ShowEvent(object sender, EventArgs e)
        {
            ((Dialog)sender).Cancel();
        }
        
        /// <summary>
        /// Captures the dialog's ScrollView0 as a JPEG in the app's personal folder and sends it
        /// with ACTION_SEND through a FileProvider content URI, together with a text line.
        /// </summary>
        private void Dialog_CancelEvent(object sender, EventArgs e)
        {
            var scrollView = ((Dialog)sender).FindViewById<ScrollView>(Resource.Id.ScrollView0);
            Bitmap mutableBitmap = null;
            // The bitmap is sized from the scroll view's first child, not from the scroll view's
            // own visible size.
            mutableBitmap = this.getBitmapFromView(scrollView, ((ViewGroup)scrollView.GetChildAt(0)).Height, ((ViewGroup)scrollView.GetChildAt(0)).Width);

            if (mutableBitmap != null)
            {
                try
                {
                    // The millisecond Unix time in the name gives each capture a distinct file
                    // name.
                    string CurrentPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/"
                     + "IMG_" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() + ".jpeg";

                    // Removing all existing ones
                    foreach (var file in Directory.EnumerateFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "IMG_*.jpeg"))
                    {
                        // Only earlier captures match IMG_*.jpeg. The new file is written after
                        // this sweep, so only the newest capture remains.
                        System.IO.File.Delete(file);
                    }

                    using (FileStream fs = new FileStream(CurrentPath, FileMode.Create))
                 
                   {
                        // Quality 100 is the JPEG maximum. The using block closes the stream
                        // before the file is shared.
                        mutableBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, fs);
                    }

                    string Text = "Get App at http://app.example/get";

                    // The intent is created with ActionView, but SetAction replaces it, so
                    // ActionSend is what is sent.
                    Intent shareIntent = new Intent(Intent.ActionView);
                    shareIntent.SetAction(Intent.ActionSend);
                    shareIntent.PutExtra(Intent.ExtraText, Text);
                    Java.IO.File image = new Java.IO.File(CurrentPath);

                    // FileProvider turns the private file path into a content URI. The authority
                    // is the package name plus ".provider" and must match a declared FileProvider
                    // authority.
                    Android.Net.Uri contentUri = Android.Support.V4.Content.FileProvider.GetUriForFile(context, context.ApplicationContext.PackageName + ".provider", image);

                    shareIntent.SetDataAndType(contentUri, "image/jpeg");
                    shareIntent.PutExtra(Intent.ExtraStream, contentUri);
                    shareIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                    // AddFlags is used because SetFlags above replaced every flag. The grant lets
                    // the receiving app read the content URI.
                    shareIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    context.StartActivity(shareIntent);
                }
                catch (Exception t)
                {

                }
            }

        }
        /// <summary>
        /// Copies the name, the chapter line and the three texts, then a trailing app-link line.
        /// The three texts are trimmed as one block, so a row without Arabic text gives
        /// "English\nMeaning" rather than starting with a blank line.
        /// </summary>
        void NativeCopyHandler(object sender, EventArgs e,ViewHolder holder)
        {
            // This is the Android.Text ClipboardManager, whose Text setter puts plain text on the
            // clipboard.
            var clipboard = (Android.Text.ClipboardManager)context.GetSystemService(Context.ClipboardService);
            clipboard.Text = holder.ContentName.Text + " \n" + holder.ContentChapter.Text + "\n\n" + (holder.ArabicText.Text + "\n" + holder.EnglishText.Text + "\n" + holder.Meaning.Text).Trim() + "\n\nGet App at http://app.example/get";
            MyToast.Show(context, "Content copied to clipboard",ToastLength.Short);
        }
        /// <summary>
        /// Toggles the pin state held in PinButton.Tag. From 0 it shows pin, inserts (id, type,
        /// chapter position, row position) into pinned and records true. From 1 it shows pin_in,
        /// deletes by id and type, and records false. Any other Tag value does nothing.
        /// </summary>
        void NativePinHandler(object sender, EventArgs e, ViewHolder holder)
        {
            Database database = new Database();
            if (holder.PinButton.Tag.Equals(0))
            {
                holder.PinButton.SetImageResource(Resource.Drawable.pin);
                holder.PinButton.Tag = 1;
                database.ExecuteQuery("insert into pinned values ('" + holder.Favoriteid.ToString() + "','" + SqlText(holder.ContentType) + "','"+holder.ChapterPosition.ToString()+"','"+holder.PinPosition.ToString()+"');");
                // The row position is parsed back from the keyed tag set in GetView. Recording it
                // means a later redraw of this position shows the new state, even though the item
                // still holds its old flag.
                if (pinChange.ContainsKey(Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString())))
                {
                    pinChange[Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString())] = true;
                }
                else
                {
                    pinChange.Add(Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString()), true);
                }
            }
            else if (holder.PinButton.Tag.Equals(1))
            {
                holder.PinButton.SetImageResource(Resource.Drawable.pin_in);
                holder.PinButton.Tag = 0;
                database.ExecuteQuery("Delete from pinned where pinid ='" + holder.Favoriteid.ToString() + "'"+" and type = "+holder.ContentType+";");
                if (pinChange.ContainsKey(Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString())))
                {
                    pinChange[Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString())] = false;
                }
                else
                {
                    pinChange.Add(Int32.Parse(holder.PinButton.GetTag(Resource.Id.PinButton).ToString()), false);
                }
            }
            database = null;
        }

        /// <summary>
        /// Uses the same toggle scheme as NativePinHandler, applied to the favorite table, the
        /// favorite icons and favChange. The favorite insert stores only id and type.
        /// </summary>
        void FavoriteHandler(object sender, EventArgs e, ViewHolder holder)
        {
            Database database = new Database();
            if (holder.FavButton.Tag.Equals(0))
            {
                holder.FavButton.SetImageResource(Resource.Drawable.favorite_red);
				holder.FavButton.Tag = 1;
                database.ExecuteQuery("insert into favorite values ('" + holder.Favoriteid.ToString() + "','" + SqlText(holder.ContentType) + "');");
                if (favChange.ContainsKey(Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString())))
                {
                    favChange[Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString())] = true;
                }
                else
                {
                    favChange.Add(Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString()), true);
                }
            }
            else if (holder.FavButton.Tag.Equals(1))
            {
                holder.FavButton.SetImageResource(Resource.Drawable.favorite);
                holder.FavButton.Tag = 0;
                database.ExecuteQuery("Delete from favorite where favoriteid ='" + holder.Favoriteid.ToString() + "'" + " and type = " + holder.ContentType + ";");
                if (favChange.ContainsKey(Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString())))
                {
                    favChange[Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString())] = false;
                }
                else
                {
                    favChange.Add(Int32.Parse(holder.FavButton.GetTag(Resource.Id.FavButton).ToString()), false);
                }
            }
            database = null;
        }
        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each quote, e.g. a'b → a''b.
        /// Null stays null, and string concatenation then turns it into the empty literal ''.
        /// </summary>
        static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Replaces every case-insensitive occurrence of pattern. It searches an upper-cased copy
        /// but copies from the original, so text outside the matches keeps its case. The buffer
        /// allows for original.Length / pattern.Length matches, each growing by replacement.Length
        /// − pattern.Length. Example: "aXa", "x", "yy": a match at 1 copies "a", then "yy", then
        /// the tail "a", giving "ayya". If there is no match the original is returned. An empty
        /// pattern throws DivideByZeroException.
        /// </summary>
        static string ReplaceEx(string original, string pattern, string replacement)
        {


            int count, position0, position1;
            count = position0 = position1 = 0;
            string upper = original.ToUpper();
            string upperPattern = pattern.ToUpper();
            int inc = (original.Length / pattern.Length) *
                      (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + Math.Max(0, inc)];
            while ((position1 = upper.IndexOf(upperPattern,
                                              position0)) != -1)
            {
                for (int i = position0; i < position1; ++i)
                    chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i)
                    chars[count++] = replacement[i];
                position0 = position1 + pattern.Length;
            }
            if (position0 == 0) return original;
            for (int i = position0; i < original.Length; ++i)
                chars[count++] = original[i];
            return new string(chars, 0, count);
        }
        /// <summary>
        /// Stored on each row's Tag. Besides the view references, it keeps the handler delegates so
        /// they can be removed later, plus the ids, type and positions the click handlers read;
        /// these are refreshed on every bind.
        /// </summary>
        class ViewHolder : Java.Lang.Object
        {
            public MyTextView ContentName;
            public MyTextView ContentChapter;
            public MyTextView ArabicText;
            public MyTextView EnglishText;
            public MyTextView Meaning;
            public LinearLayout ArabicLayout;
            public ImageView PinButton;
            public ImageView FavButton;
            public ImageView ShareButton;
            public ImageView CopyButton;
            public EventHandler Handler;
            public EventHandler CopyHandler;
            public EventHandler ShareHandler;
            public EventHandler PinHandler;
            public int Favoriteid;
            public int Pinid;
            public int PinPosition;
            public int ChapterPosition;
			public string ContentType;
        }
        public override int Count
        {
            get { return items.Count; }
        }

		public override ContentItem this[int index]
		{
			get { return items[index]; }
		}
	}
}
