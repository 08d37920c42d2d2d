/*
 * Injects a fixed script into every page the hybrid web view finishes loading, and exposes a
 * bridge whose invokeAction method page script can call to pass a string to the Forms
 * HybridWebView control. The bridge holds the renderer weakly, so a call arriving after the
 * renderer is collected does nothing.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Xamarin.Forms.Platform.Android;

namespace NordeZa.Droid.CustomRenderers
{
    public class JavascriptWebViewClient : FormsWebViewClient
    {
        string _javascript;

        public JavascriptWebViewClient(HybridWebViewRenderer renderer, string javascript) : base(renderer)
        {
            _javascript = javascript;
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            // Base handling runs before the script, and the null callback discards the script's
            // result.
            base.OnPageFinished(view, url);
            view.EvaluateJavascript(_javascript, null);
        }
    }

    public class JSBridge : Java.Lang.Object
    {
        readonly WeakReference<HybridWebViewRenderer> hybridWebViewRenderer;

        public JSBridge(HybridWebViewRenderer hybridRenderer)
        {
            hybridWebViewRenderer = new WeakReference<HybridWebViewRenderer>(hybridRenderer);
        }

        [JavascriptInterface]
        [Export("invokeAction")]
        public void InvokeAction(string data)
        {
            HybridWebViewRenderer hybridRenderer;

            if (hybridWebViewRenderer != null && hybridWebViewRenderer.TryGetTarget(out hybridRenderer))
            {
                ((Controls.WebView.HybridWebView)hybridRenderer.Element).InvokeAction(data);
            }
        }
    }
}
