using AiForms.Dialogs;
using NordeZa.Tools.Dialog;
using NordeZa.Features.Prestamos.HomePrestamos;
using NordeZa.Tools.Dialog;
using NordeZa.Base;
using NordeZa.DataManagers;
using NordeZa.DataModels;
using NordeZa.Tools.Dialog;
using MediaManager;

using Syncfusion.XForms.PullToRefresh;
using NordeZa.Services.Business;
using NordeZa.Tools.Dialog;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using NordeZa.Base;
using NordeZa.DataManagers;
using NordeZa.DataModels;
using NordeZa.Features.Colecciones.HomeColecciones.ModalCard;
using NordeZa.Features.Colecciones.HomeColecciones.ModalClientes;
using NordeZa.Features.Colecciones.HomeColecciones.ModalCrearPago;
using NordeZa.Features.Colecciones.HomeColecciones.ModalIndividuales;
using NordeZa.Features.Colecciones.HomeColecciones.ModalPreview;
using NordeZa.Features.Prestamos.HomePrestamos;
using NordeZa.Tools.Dialog;
using MediaManager;

using AiForms.Dialogs;
using AiForms.Dialogs.Abstractions;

using NordeZa.Helpers;
using NordeZa.Services.Business;
using NordeZa.Services.UserDialog;
using NordeZa.Tools.Dialog;
using NordeZa.Tools.ModalSyncfusion;
using NordeZa.Tools.ModalSyncfusion.ModalFilter;
using NordeZa.UIModel;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.DataForm;
using Syncfusion.XForms.PullToRefresh;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeColeccionesPage : BasePage
    {
    }
}
