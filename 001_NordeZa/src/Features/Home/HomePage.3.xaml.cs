using Autofac;
using NordeZa.Base;
using NordeZa.Controls.ActivityIndicator;
using NordeZa.Enums;
using NordeZa.Extensions;
using NordeZa.Features.Collection;
using NordeZa.Helper;
using NordeZa.Resources;
using NordeZa.Services;
using Syncfusion.ListView.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage :   BasePage
    {
       
    }
}
