/*
 * Android activity that initialises Xamarin.Forms, which must happen before LoadApplication, and
 * then shows a new App.
 */
using Android.App;
using Android.OS;

namespace Obvono.Droid
{
    [Activity(Label = "Obvono", Theme = "@style/MainTheme")]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
