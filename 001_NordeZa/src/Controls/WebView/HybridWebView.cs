using System;

namespace NordeZa.Controls.WebView
{
    /// <summary>
    /// A web view whose page script hands data to the registered action through invokeAction.
    /// </summary>
    public class HybridWebView : Xamarin.Forms.WebView
    {
        private Action<string> _action;

        public void RegisterAction(Action<string> callback)
        {
            _action = callback;
        }

        public void InvokeAction(string data)
        {
            _action?.Invoke(data);
        }
    }
}
