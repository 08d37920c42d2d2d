using NordeZa.Controls.WebView;
using NordeZa.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(HybridWebView), typeof(HybridWebViewRenderer))]

namespace NordeZa.Droid.CustomRenderers
{
    // The native web view's renderer; JSBridge hands page script calls to its Element, the HybridWebView.
    public class HybridWebViewRenderer : WebViewRenderer
    {
    }
}
