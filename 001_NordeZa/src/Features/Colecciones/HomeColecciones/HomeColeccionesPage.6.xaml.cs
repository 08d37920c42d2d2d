using NordeZa.Base;
using NordeZa.Controls;
using NordeZa.Data.Tables.Colecciones;
using NordeZa.Enums;
using NordeZa.Features.Elementos;
using NordeZa.Services;
using NordeZa.Utils;
using NordeZa.Utils.Language;
using Microsoft.AppCenter.Analytics;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeColeccionesPage : BasePage
    {
        #region Constructor
        /// <summary>
        /// This constructor sets no BindingContext, yet the XAML bindings rely on it.
        /// </summary>
        public HomeColeccionesPage()
        {
            // InitializeComponent must run before any code touches HomeColecciones, since the
            // compiled XAML creates that list view here.
            InitializeComponent();
        }
        #endregion
    }
}
