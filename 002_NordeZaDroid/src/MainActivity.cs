/*
 * Hosts the shared Xamarin.Forms App: on creation it starts Xamarin.Essentials and Xamarin.Forms
 * with this activity, then loads the App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace NordeZa.Droid
{
    /// <summary>
    /// Rotation and screen resizes are handled in place rather than by recreating the activity.
    /// </summary>
    [Activity(Label = "NordeZa", Icon = "@mipmap/ic_launcher", RoundIcon = "@mipmap/ic_round_launcher", Theme = "@style/MainTheme", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
