using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obvono
{
    [DesignTimeVisible(false)]
	public partial class MainPage : ContentPage
	{
        /// <summary>
        /// Supplies the phrases shown on the label, both at startup and on each phrase tap.
        /// </summary>
        private PhraseData data = new PhraseData();
		public MainPage()
		{
			InitializeComponent();
			BindingContext = this;


            phraseLabel.Text = data.getPhrase();

            // Field initializers run before the constructor body, so the iOS IDs are already set
            // when they are copied here.
            curBanID = iosBanID;
            curIntID = iosIntID;

            CrossMTAdmob.Current.UserPersonalizedAds = true;
            CrossMTAdmob.Current.AdsId = curBanID;
            // Preloads an interstitial so one can be ready when the phrase handler first shows it.
            CrossMTAdmob.Current.LoadInterstitial(curIntID);
        }


        // PRIVATE VARIABLES

        string curBanID;
        string curIntID;
        string iosBanID = "YOUR_BANNER_AD_UNIT_ID";
        string iosIntID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        /// <summary>
        /// Shared by all three handlers, but only the phrase handler tests it: if a share makes it
        /// 10, the next phrase tap sees 11 and no ad is shown until 20.
        /// </summary>
        int count;


        // EVENT HANDLES

        void Handle_Phrase(object sender, EventArgs e)
        {
            count++;

            if (count % 10 == 0)
            {
                CrossMTAdmob.Current.ShowInterstitial();
                // Loads the next interstitial right after showing one.
                CrossMTAdmob.Current.LoadInterstitial(curIntID);
            }

            string phrase = data.getPhrase();
            // Not awaited, so the handler returns before the fade finishes.
            phraseLabelAnimation(phrase);
        }

		void Handle_Share(object sender, EventArgs e)
		{
            count++;

            var share = new ShareThings();
            var imageSc = DependencyService.Get<IScreenshotService>().Capture(phraseFrame);
            var fileService = DependencyService.Get<IFileService>();
            var fileName = "Schermata.jpg";
            fileService.SavePicture(fileName, imageSc);
            // This path leads to the saved screenshot only if SavePicture writes to the cache
            // directory.
            var imagePath = Path.Combine(FileSystem.CacheDirectory, fileName);

            share.ShareImage(imagePath);
		}

        void Handle_Link(object sender, EventArgs e)
        {
            count++;

            var share = new ShareThings();
            share.ShareUri("https://phrases-app.example");
        }
        
        async Task phraseLabelAnimation(string text)
        {
            await phraseLabel.FadeTo(0, 200, Easing.CubicOut);
            // Swapped while the label is fully faded out, so the change itself is not visible.
            phraseLabel.Text = text;
            await phraseLabel.FadeTo(1, 400, Easing.CubicIn);
        }

	}
}
