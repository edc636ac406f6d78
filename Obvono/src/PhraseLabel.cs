/*
 * Sets a label's font family to Roboto Light, using an iOS font name or an Android asset path.
 */
using Xamarin.Forms;

namespace Obvono 
{
    public class PhraseLabel : Label
    {
        public PhraseLabel()
        {
            string font;

            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    font = "Roboto-Light";
                    break;
                case Device.Android:
                    font = "Fonts/Roboto-Light.ttf#Roboto-Light";
                    break;
                default:
                    font = null;
                    break;
            }
            // On other platforms null is assigned, which leaves the default font.
            FontFamily = font;
        }
    }
}
