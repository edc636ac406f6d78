/*
 * Launcher activity shown with a splash theme that, on each resume, waits three seconds on a
 * background task and then starts MainActivity. NoHistory keeps it off the back stack, so leaving
 * MainActivity does not return here.
 */
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

using Android.Support.V7.App;

namespace Obvono.Droid
{
    [Activity(Theme = "@style/MainTheme.Splash",
              MainLauncher = true,
              NoHistory = true)]
    public class SplashActivity : AppCompatActivity
    {
        static readonly string TAG = "X:" + typeof(SplashActivity).Name;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Log.Debug(TAG, "SplashActivity.OnCreate");
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Runs the wait off the UI thread, so the splash stays responsive while OnResume
            // returns at once.
            Task startupWork = new Task(() => { SimulateStartup(); });
            startupWork.Start();
        }

        // Prevent the back button from canceling the startup process
        public override void OnBackPressed() { }

        // Simulates background work that happens behind the splash screen
        async void SimulateStartup()
        {
            Log.Debug(TAG, "Performing some startup work that takes a bit of time.");
            // 3000 milliseconds, so MainActivity appears about three seconds after the splash
            // resumes.
            await Task.Delay(3000);
            Log.Debug(TAG, "Startup work is finished - starting MainActivity.");
            // Application.Context is passed instead of this activity, so the Intent is built
            // without referring to the splash instance.
            StartActivity(new Intent(Application.Context, typeof(MainActivity)));
        }
    }
}
