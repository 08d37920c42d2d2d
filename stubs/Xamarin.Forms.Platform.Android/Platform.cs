// Stand-in for Xamarin.Forms.Platform.Android (no Android device here): the activity that shows the app, effects and the web view's pieces.
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::AndroidX.AppCompat.App.AppCompatActivity
    {
        private bool slept;

        protected void LoadApplication(Application application)
        {
            Screen.Load(this, application);
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (Application.Current != null)
            {
                slept = true;
                Application.Current.SendSleep();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (slept)
            {
                slept = false;
                Application.Current?.SendResume();
            }
        }

        public override void OnBackPressed()
        {
            if (!Screen.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.View, global::Android.Views.View>
    {
    }

    public class WebViewRenderer
    {
        public WebView Element { get; protected set; }
    }

    public class FormsWebViewClient : global::Java.Lang.Object
    {
        public FormsWebViewClient(WebViewRenderer renderer)
        {
        }

        public virtual void OnPageFinished(global::Android.Webkit.WebView view, string url)
        {
        }
    }
}
