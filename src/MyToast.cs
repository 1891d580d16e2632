/*
 * Shows a centered toast using the CustomToast layout with the given text and duration.
 */
using Android.Widget;
using Android.Content;
using Android.Views;

namespace CalraNia
{
    public class MyToast
    {
        public static void Show(Context context, string text, ToastLength length)
        {
            // Inflating with a null parent is fine here because the toast, not a view group, hosts
            // the layout.
            View layout = LayoutInflater.From(context).Inflate(Resource.Layout.CustomToast, null);

            layout.FindViewById<TextView>(Resource.Id.Toast).Text = text;

            Toast toast = new Toast(context);
            toast.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
            toast.Duration = length;
            toast.View = layout;
            toast.Show();

        }
    }
}
