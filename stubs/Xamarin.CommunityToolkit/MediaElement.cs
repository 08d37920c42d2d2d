// Stand-in for Xamarin.CommunityToolkit MediaElement (not served here): the player page only declares it and sets its Scale; videos play through MediaManager.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class MediaElement : View
    {
    }
}
