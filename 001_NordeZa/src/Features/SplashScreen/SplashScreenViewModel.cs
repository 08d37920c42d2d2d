/*
 * Splash screen view model that picks a logo from a stored environment preference and, on
 * appearing, clears a local work table, loads reports and shows status messages. The load runs
 * behind a static semaphore shared by every instance. Errors are reported through a notifier, and
 * navigation to the home view model happens in the finally block unless report loading returned
 * false.
 */
using NordeZa.Base;
using NordeZa.Features.Home;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NordeZa.Features.SplashScreen
{
    public class SplashScreenViewModel : BaseViewModel
    {
        #region PROPIEDADES

        /// <summary>
        /// Reads the "EntornoID" preference each time the property is read, defaulting to 0 when it
        /// is unset; any value matching neither client constant gets the default logo.
        /// </summary>
        public string ImagenLogo
        {
            get
            {
                var imagen = "";
                switch (Preferences.Get("EntornoID", 0))
                {
                    case Constants.kiEnumClienteZENLALIA:
                        imagen = "logo_ZENLALIA_blanco.svg";
                        break;
                    case Constants.kiEnumClienteALTAVEL:
                        imagen = "logo_altavel.svg";
                        break;
                    default:  // otros
                        imagen = "logo_DORBENIX_home_blanco.svg";
                        break;
                }
                return imagen;
            }
        }

        #endregion PROPIEDADES

        #region CONSTRUCTOR
        public SplashScreenViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService) :
            base(navigationService, translationService, comunicationService)
        { }

        #endregion CONSTRUCTOR

        #region Navegación

        /// <summary>
        /// Static, so all instances share one gate that lets a single OnAppearing load run at a
        /// time; it is released in the finally block.
        /// </summary>
        private static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Saca informes y llama a navegación
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public override async Task OnAppearing(object parameter)
        {
            await base.OnAppearing(parameter);
            var pasoActual = "";
            // Starts true, so an exception thrown before LoadReports returns (for example from
            // ClearTable) still leads to navigation in the finally block.
            var pasoactualOk = true;

            try
            {
                #region CARGA INICIAL
                IsBusy = true;

                //permitimos solo un acceso concurrente
                await semaphoreSlim.WaitAsync();

                MsgStatus = T["SplashIniciarBddLocal"];

                await BackWorkRepository.ClearTable();

                // ***** CARGA DATOS DE COLECCIONES DE BDD ******
                pasoActual = "Carga de colecciones";

                // carga informes
                pasoactualOk = await LoadReports();
                // A false result becomes an exception so the catch reports it with the current
                // step name, and pasoactualOk stays false, which blocks navigation.
                if (!pasoactualOk) { throw new Exception(T["ErrorMsg_LoadRemoteData"] + " " + T["MasterDefinition_Reports"] ); }

                #endregion CARGA INICIAL

                MsgStatus = T["SplashFinalizando"] + " " + T["SplashIniciarEntorno"];
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "[NordeZa.SplashScreenViewModel.OnAppearing] · Zona=> " + pasoActual, true, true);
            }
            finally
            {
                //liberamos semáforo
                semaphoreSlim.Release();

                // liberamos busy
                IsBusy = false;
                // Runs only after the semaphore and the busy flag have been released.
                if (pasoactualOk) { await NavigationService.NavigateToAsync<HomeViewModel>(); }
            }
        }
        #endregion NAVEGACIÓN
    }
}
