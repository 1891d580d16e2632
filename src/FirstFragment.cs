/*
 * Runs the search panel: when the keyboard's search action fires with non-blank text, it opens
 * BookReader with that text as the "keyword" extra and clears the box. It also copies its hidden
 * state into MyGlobals.FooterHidden, which the main activity's back handling reads.
 */
using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
namespace CalraNia
{
    public class FirstFragment : Android.Support.V4.App.Fragment
    {
        void StartSearch(Intent searcher)
        { 
            StartActivity(searcher);
        }
        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Handled stays false unless a search starts, so other editor actions keep their
            // default behaviour.
            e.Handled = false;
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                EditText Search = (EditText)sender;
                // Blank or whitespace-only input is ignored; the untrimmed text is what gets sent.
                if (!string.IsNullOrEmpty(Search.Text.Trim()) & !string.IsNullOrWhiteSpace(Search.Text.Trim()))
                {
                    Intent searcher = new Intent(Activity, typeof(BookReader));
                    searcher.PutExtra("keyword", Search.Text);
                    Search.Text = string.Empty;
                    StartActivity(searcher); 
                }
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.famousbooks, container, false);
            view.FindViewById<EditText>(Resource.Id.search_edit_input).EditorAction += HandleEditorAction;
            return view;
        }
 
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);
            // Called on show and hide, so MyGlobals.FooterHidden follows this fragment's
            // visibility.
            MyGlobals.FooterHidden = hidden;
        }
    }
}
