/*
 * Launcher activity shown with the splash theme; each time it resumes it starts MainActivity, and
 * because NoHistory is set it leaves the back stack once the user moves on, so Back does not
 * return to it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.App;

namespace NordeZa.Droid
{
    [Activity(Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_round_launcher", Theme = "@style/MainTheme.Splash", MainLauncher = true, NoHistory = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class SplashActivity : AppCompatActivity
    {
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        // Launches the main activity
        protected override void OnResume()
        {
            base.OnResume();
            StartActivity(new Intent(ApplicationContext, typeof(MainActivity)));
        }
    }
}
