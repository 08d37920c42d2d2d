using NordeZa.Base;
using NordeZa.Enums;
using NordeZa.Features.Colecciones;
using NordeZa.Features.Operaciones;
using NordeZa.Features.Users.Login;
using FFImageLoading;
using FFImageLoading.Transformations;
using Rg.Plugins.Popup.Contracts;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NordeZa.Features.Home
{
    public partial class HomePage : BasePage
    {

        #region Métodos

        #region Interfaz

        // Perspectives UI
        private bool ShowPerspective()
        {
            // Comprobar permisos
            if (App.CurrentUser.RolId != (int)Rols.Admin) return false;
            // Mostrar seccion de perspectivas
            return HomeReferences.PerspectivesList.Count > 1;
        }

        #endregion

        #endregion

    }
}
