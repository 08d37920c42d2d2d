using Xamarin.Forms;

namespace NordeZa.Controls.ActivityIndicator
{
    /// <summary>
    /// The busy ring the views show on UWP.
    /// </summary>
    public class ProgressRing : View
    {
    }
}
