/*
 * View model for the home screen, holding the fixed top row of sections and the current user's
 * reports. Navigating here loads that user's reports from the local repository, newest first, into
 * the full list ColeccionesOrigin. FilterListView then rebuilds the shown Colecciones from the
 * titles that contain the filter text, ignoring case, and ItemsCount reports shown over total.
 * Opening a report stores it in SelectedColeccion before navigating. When the page appears again,
 * that report alone is reloaded and swapped in place. The refresh section clears the filter, calls
 * LoadReports and then rebuilds the local list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NordeZa.Enums;
using NordeZa.Features.Colecciones.HomeColecciones;
using NordeZa.Features.Configuration.GeneralSettings;
using NordeZa.Features.Login;
using NordeZa.Features.Usuario;
using NordeZa.Models.InternalModels;
using NordeZa.Models.Reports;
using NordeZa.Resources;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa.Features.Home
{
    public class HomeViewModel : Base.BaseViewModel
    {
        public readonly iComunicationService _comunicationService;
        /// <summary>
        /// Sections are built here, using the translator T for their names, so the top row is
        /// filled before any navigation.
        /// </summary>
        public HomeViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService) : base(navigationService, translationService, comunicationService)
        {
            _comunicationService = comunicationService;

            LoadSecciones();
        }

        #region Mis Colecciones

        /// <summary>
        /// ColeccionesOrigin is the unfiltered list; FilterListView fills Colecciones with a new
        /// collection built from it.
        /// </summary>
        private ObservableCollection<Report> ColeccionesOrigin;
        private ObservableCollection<Report> _colecciones;
        private Report _selectedColeccion;
        private string _filterListViewText;
        private int _modoVistaItems;

        public String ImagenLogo
        {
            get
            {
                string imgStr = "";
                // EntornoID defaults to 0 when unset, and any value not matched below falls
                // through to the default logo.
                switch (Preferences.Get("EntornoID", 0))
                {
                    case Constants.kiEnumClienteZENLALIA:
                        imgStr = "logo_ZENLALIA_blanco.svg";
                        break;

                    case Constants.kiEnumClienteALTAVEL:
                        imgStr = "logo_fibaball.svg";
                        break;

                    default:
                        imgStr = "logo_DORBENIX_home_blanco.svg";
                        break;
                }

                return imgStr;
            }
        }
        public ObservableCollection<Report> Colecciones
        {
            get => _colecciones;
            set
            {
                // Setting a new collection instance raises change notifications, including
                // ItemsCount, which depends on the shown count.
                if (Equals(_colecciones, value))
                    return;

                _colecciones = value;
                OnPropertyChanged(nameof(ItemsCount));
                OnPropertyChanged(nameof(Colecciones));
                RaiseOnPropertyChanged(nameof(Colecciones));
            }
        }
        public Report SelectedColeccion
        {
            get => _selectedColeccion;
            set
            {
                if (Equals(_selectedColeccion, value))
                    return;

                _selectedColeccion = value;
                OnPropertyChanged(nameof(SelectedColeccion));
            }
        }
        public String FilterListViewText
        {
            get => _filterListViewText;
            set
            {
                // The comparison is ordinal, and each change of text re-runs FilterListView at
                // once.
                if (string.Equals(_filterListViewText, value, StringComparison.Ordinal))
                    return;

                _filterListViewText = value;
                OnPropertyChanged(nameof(FilterListViewCommand));
                OnPropertyChanged(nameof(FilterListViewText));

                FilterListView();
            }
        }
        public string ItemsCount 
        {
            get
            {
                // With 3 reports shown out of 10 loaded, this gives "3/10". It stays "-/-" while
                // either list is null.
                String itemsStr = "-/-";
                if (Colecciones != null && ColeccionesOrigin != null)
                {
                    itemsStr = String.Format("{0}/{1}", Colecciones.Count, ColeccionesOrigin.Count);
                }
                return itemsStr;
            }
        }
        public int ModoVistaItems
        {
            get
            {
                // Recomputed on each read: Lista unless the current user has a mode other than
                // Indefinido.
                _modoVistaItems = (int)ViewItemsMode.Lista;

                if ((CurrentUsuario != null) && (CurrentUsuario.ModoVistaItems != ViewItemsMode.Indefinido))
                {
                    _modoVistaItems = (int)CurrentUsuario.ModoVistaItems;
                }

                return _modoVistaItems;
            }
        }
        #endregion
        public OpenTypeModal ModalFromParameter
        {
            get => _modalFromParameter;
            set
            {
                if(_modalFromParameter == value)
                    return;

                _modalFromParameter = value;
                OnPropertyChanged(nameof(ModalFromParameter));
                RaiseOnPropertyChanged(nameof(ModalFromParameter));
            }
        }

        #region Commands
        /// <summary>
        /// Each read of these properties creates a new Command instance.
        /// </summary>
        public ICommand SelectSectionCommand => new Command<Seccion>(async (seccion) => await SelectSection(seccion));
        public ICommand GetImageCommand => new Command(async () => await GetImage());
        public ICommand FilterListViewCommand => new Command(FilterListView);
        public ICommand ViewCollectionCommand => new Command<Report>(async (reportSel) => await NavigateToColections(reportSel));
        public ICommand RefreshCollectionListCommand => new Command(async () => await RecargarColecciones());
        #endregion

        #region Seccion notificaciones

        private ObservableCollection<Seccion> _seccionesFirstRow;
        private OpenTypeModal _modalFromParameter;

        public ObservableCollection<Seccion> SeccionesFirstRow
        {
            get => _seccionesFirstRow;
            set
            {
                if (Equals(_seccionesFirstRow, value))
                    return;

                _seccionesFirstRow = value;
                OnPropertyChanged(nameof(SeccionesFirstRow));
                RaiseOnPropertyChanged(nameof(SeccionesFirstRow));
            }
        }

        /// <summary>
        /// Carga de las secciones de la aplicación
        /// </summary>
        private void LoadSecciones()
        {
            // Only refresh and settings appear in the row, and Orden places refresh first.
            ObservableCollection<Seccion> secciones = new ObservableCollection<Seccion>()
            {
               new Seccion { idSeccion = (int)seccionesId.Recargar, Name = T["HomePageUsuario"], Image = "ico_refresh_activo.svg", Orden = 0},
               new Seccion { idSeccion = (int)seccionesId.Configuracion, Name = T["GeneralSettingsAjustesGenerales"], Image = "ico_conf_disc_blanco.svg", Orden = 1}
            };
            SeccionesFirstRow = new ObservableCollection<Seccion>(secciones.OrderBy(x => x.Orden));
        }

        /// <summary>
        /// Selección de la opción de la linea azul
        /// </summary>
        /// <param name="seccion"></param>
        /// <returns></returns>
        private async Task SelectSection(Seccion seccion)
        {
            // Coleccion and Descargas do nothing here, and Volver or any other id matches no case.
            switch (seccion.idSeccion)
            {
                case (int)seccionesId.Configuracion:
                    await NavigateToGeneralSettings();
                    break;

                case (int)seccionesId.Recargar:
                    // The command wraps an async lambda, so Execute returns before the reload
                    // finishes.
                    RefreshCollectionListCommand.Execute(this);
                    break;

                case (int)seccionesId.Coleccion:
                    break;

                case (int)seccionesId.Descargas:
                    break;
            }
        }

        /// <summary>
        /// These values are compared against Seccion.idSeccion as ints.
        /// </summary>
        enum seccionesId 
        { 
            Coleccion = 1,
            Descargas = 2,
            Configuracion = 3,
            Volver = 4,
            Recargar = 5,
        }

        #endregion

        public override async Task OnNavigatedAsync(object parameter)
        {
            await base.OnNavigatedAsync(parameter);
            // ModoVistaItems is re-read after the base navigation step, and the local list is then
            // loaded.
            RaiseOnPropertyChanged(nameof(ModoVistaItems));
            await LoadColecciones_Local();

            // Only a parameter of exactly type OpenTypeModal is kept; any other parameter is
            // ignored.
            if ((parameter != null) && (parameter.GetType() == typeof(OpenTypeModal)))
                ModalFromParameter = (OpenTypeModal)parameter;
        }

        public override async Task OnAppearing(object parameter)
        {
            await base.OnAppearing(parameter);
            // The user is loaded only when none is loaded yet.
            if (CurrentUsuario is null)
            {
                await LoadCurrentUser();
            }

            try
            {
                // After returning from a report, that one report is reloaded from the repository
                // and put back at its old position, in the shown and the full list, keeping the
                // list order without a full reload.
                if (SelectedColeccion != null)
                {
                    // The index is taken before the swap so the reloaded report returns to the
                    // same position. If the report is not in the shown list, the index is -1, and
                    // the Insert throws into the catch below.
                    int indexReport = Colecciones.IndexOf(SelectedColeccion);
                    Report reportChanged = await ReportsRepository.Get(x => x.IdReport == SelectedColeccion.IdReport);
                    if (reportChanged != null)
                    {
                        ColeccionesOrigin[ColeccionesOrigin.IndexOf(SelectedColeccion)] = reportChanged;
                        Colecciones.Remove(SelectedColeccion);
                        // The reloaded instance becomes the selection, so the next return looks up
                        // the current object.
                        SelectedColeccion = reportChanged;
                        Colecciones.Insert(indexReport, SelectedColeccion);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeViewModel.OnAppearing", true);
            }
        }

        #region Extra charge data

        public async Task NavigateToLogin()
        {
            await NavigationService.NavigateToAsync<LoginViewModel>(false);
        }


        private async Task GetImage()
        {
        }
        #endregion

        #region Extra charge data

        private async Task RecargarColecciones()
        {
            // Changing the filter text re-runs the filter, and the Clear then empties the shown
            // list while the reload runs.
            FilterListViewText = string.Empty;
            Colecciones?.Clear();
            OnPropertyChanged(nameof(ItemsCount));

            // The local list is rebuilt whether or not loading from the server succeeds.
            await LoadReports();
            await LoadColecciones_Local();
        }

        private async Task LoadColecciones_Local()
        {
            try
            {
                // Setting null first makes ItemsCount show "-/-" during the load. If no reports
                // come back, Colecciones stays null and ColeccionesOrigin keeps its earlier
                // contents.
                Colecciones = null;
                // The query selects the reports whose IdUserReport equals the current user's
                // IdUsuario.
                List<Report> reports = await ReportsRepository.Get<Report>(rpt => rpt.IdUserReport == CurrentUsuario.IdUsuario, null);

                if (reports != null && reports.Any())
                {
                    ColeccionesOrigin = new ObservableCollection<Report>(reports.OrderByDescending(x => x.DateCreated));

                    // If the text was already empty the setter returns early and does not filter,
                    // hence the explicit FilterListView call below.
                    FilterListViewText = "";
                    FilterListView();
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeViewModel.LoadColecciones_Local");
            }
        }
        
        private void FilterListView()
        {
            try
            {
                // A null or empty full list leaves Colecciones as it is.
                if (ColeccionesOrigin != null && ColeccionesOrigin.Any())
                {
                    if (string.IsNullOrEmpty(FilterListViewText))
                    {
                        Colecciones = new ObservableCollection<Report>(ColeccionesOrigin);
                    }
                    else
                    {
                        // Both sides are uppercased, so the filter "ana" matches a title "Banana".
                        Colecciones = new ObservableCollection<Report>(ColeccionesOrigin.Where(x => x.Title.ToUpper().Contains(FilterListViewText.ToUpper())));
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeViewModel.FilterListView");
            }
        }
        #endregion

        #region Navigation commands
        private async Task NavigateToColections(Report colSelected)
        {
            // The current MsgStatus is passed to ErrMsgNotify with no exception, to record it
            // before navigating.
            AuxTools.ErrMsgNotify(null, "Current msgStatus: " + MsgStatus);

            if (colSelected != null)
            {
                // The report is stored so OnAppearing can reload it when the user comes back.
                SelectedColeccion = colSelected;
                // The selected report is passed to the collection screen as its navigation
                // parameter.
                await NavigationService.NavigateToAsync<HomeColeccionesViewModel>(SelectedColeccion);
            }
        }

        private async Task NavigateToGeneralSettings()
        {
            AuxTools.ErrMsgNotify(null, "Current msgStatus: " + MsgStatus);
            await NavigationService.NavigateToAsync<GeneralSettingsViewModel>();
        }

        private async Task NavigateToUserProfile()
        {
            await NavigationService.NavigateToAsync<PerfilUsuarioViewModel>();
        }

        #endregion
    }
}
