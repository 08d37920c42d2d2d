// Stand-in for Rg.Plugins.Popup (not served here): a popup is a content page shown above the navigation stack.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        // Whether the popup moves up when the keyboard opens; the device stand-in has no on-screen keyboard.
        public bool HasKeyboardOffset { get; set; } = true;
    }
}
