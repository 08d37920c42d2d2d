using Xamarin.Forms;
using FFImageLoading;
using Syncfusion.ListView.XForms;
using NordeZa.Base;
using NordeZa.Features.Users;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Contracts;
using MediaManager;
using Autofac.Core;
using Xamarin.Forms.Xaml;
using NordeZa.Resources;

namespace NordeZa.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : BasePage
    {
    }
}
