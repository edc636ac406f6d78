using System;
using System.Linq;
using System.Threading;
using Android.Content;
using Obvono.Droid;
using Xamarin.Forms;

namespace Obvono.Example
{
    /// <summary>
    /// The phone's part: launches the app as the launcher does, then turns typed lines into taps on
    /// the page's buttons, 1, 2 and 3 from left to right; end of input quits.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (int.TryParse(line, out int button) && button >= 1 && button <= 3)
                {
                    Tap(button);
                }
            }
            // Lets the last fade finish before the app closes.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Starts SplashActivity and returns once the main page is on the screen.
        /// </summary>
        public static Page Start()
        {
            Context context = Android.App.Application.Context;
            context.StartActivity(new Intent(context, typeof(SplashActivity)));
            while (Xamarin.Forms.Application.Current?.MainPage == null)
            {
                Thread.Sleep(50);
            }
            Page page = Xamarin.Forms.Application.Current.MainPage;
            Device.InvokeOnMainThreadAsync(() => { }).Wait();
            return page;
        }

        public static void Tap(int button)
        {
            Page page = Xamarin.Forms.Application.Current.MainPage;
            Device.InvokeOnMainThreadAsync(() => page.Descendants().OfType<Button>().ElementAt(button - 1).SendClicked()).Wait();
        }
    }
}
