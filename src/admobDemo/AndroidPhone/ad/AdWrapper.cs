/*
 * Creates Google Mobile Ads views with their unit id set. The CustomBuild extension methods start
 * loading an ad with a default AdRequest and return the same instance, so creation and loading can
 * be chained.
 */
using Android.Content;
using Android.Gms.Ads;

namespace admobDemo.AndroidPhone.ad
{
	public static class AdWrapper
	{
		public static InterstitialAd ConstructFullPageAdd(Context con, string UnitID)
		{
			return new InterstitialAd (con) {
				AdUnitId = UnitID
			};
		}

		public static AdView ConstructStandardBanner(Context con, AdSize adsize, string UnitID)
		{
			AdView bannerAdView = new AdView (con);
			bannerAdView.AdSize = adsize;
			bannerAdView.AdUnitId = UnitID;

			return bannerAdView;
		}

		/// <summary>
		/// LoadAd only starts an asynchronous request; the ad is not ready when this method
		/// returns.
		/// </summary>
		public static InterstitialAd CustomBuild(this InterstitialAd ad)
		{
			AdRequest.Builder builder = new AdRequest.Builder ();
			ad.LoadAd (builder.Build ());

            return ad;
		}

		public static AdView CustomBuild(this AdView ad)
		{
			AdRequest.Builder builder = new AdRequest.Builder ();
			ad.LoadAd (builder.Build ());

            return ad;
        }
	}
}
