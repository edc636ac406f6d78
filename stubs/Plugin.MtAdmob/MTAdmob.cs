// A plain stand-in for the MTAdmob ad plugin, which NuGet doesn't serve: it keeps the ad settings
// and prints each ad that it shows.
using System;
using MarcTron.Plugin;
using Xamarin.Forms;

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        public static MTAdmob Current { get; } = new MTAdmob();
    }

    public class MTAdmob
    {
        string interstitialId;

        public bool UserPersonalizedAds { get; set; }

        /// <summary>
        /// The ad unit that each banner shows.
        /// </summary>
        public string AdsId { get; set; }

        public void LoadInterstitial(string adUnitId)
        {
            interstitialId = adUnitId;
        }

        /// <summary>
        /// Shows the loaded interstitial and uses it up; without one, nothing shows.
        /// </summary>
        public void ShowInterstitial()
        {
            if (interstitialId != null)
            {
                Console.WriteLine($"[ad] interstitial {interstitialId}");
                interstitialId = null;
            }
        }
    }
}

namespace MarcTron.Plugin.Controls
{
    /// <summary>
    /// A banner of the standard 320 x 50 size; it shows once it is laid out with a size.
    /// </summary>
    public class MTAdView : View
    {
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(320, 50));
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
            {
                Console.WriteLine($"[ad] banner {CrossMTAdmob.Current.AdsId} {width}x{height}");
            }
        }
    }
}
