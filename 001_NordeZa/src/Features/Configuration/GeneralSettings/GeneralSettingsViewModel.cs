/*
 * Backs a settings page. It lets the user switch the app language, toggle offline mode, delete
 * local media, forget the saved user and flip the item view mode, and it shows version info and a
 * live list of background works. The constructor fills the language and flag dictionaries first,
 * because the SelectedLanguage setter looks codes and flag paths up in them. That setter persists
 * the choice, changes the culture, reloads the translation literals and refreshes the page.
 * Navigation and appearance start a five-second timer that reloads the works list until the page
 * disappears.
 */
using NordeZa.Enums;
using NordeZa.Features.Home;
using NordeZa.Models.BackWorks;
using NordeZa.Resources;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa.Features.Configuration.GeneralSettings
{
    public class GeneralSettingsViewModel : Base.BaseViewModel
    {
        /// <summary>
        /// The dictionaries are loaded before SelectedLanguage is set. When the stored code matches
        /// a known one, for example "en", the setter finds the same code again, so it only updates
        /// the flag and skips the culture switch.
        /// </summary>
        public GeneralSettingsViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService) : base(navigationService, translationService, comunicationService)
        {
            LoadLanguagesAndFlags();
            //Idioma actual
            string currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);
            // Looks up the display name for the stored two-letter code. With no match,
            // FirstOrDefault yields a default pair whose Value is null, so SelectedLanguage stays
            // null and its setter returns at once.
            string currentLanguage = this.Languages.Where(x => x.Key == currentAppLanguage).FirstOrDefault().Value;
            SelectedLanguage = this.LanguagesList.Where(x => x == currentLanguage).FirstOrDefault();
            //Offlinemode
            OfflineMode = Preferences.Get("offlineMode", false);
            // Info Version
            VersionTracking.Track();
            // For example, version 1.4 build 12 on Android gives "Android (vers. 1.4.12)".
            InfoVersion = $"{Device.RuntimePlatform} (vers. {VersionTracking.CurrentVersion}.{VersionTracking.CurrentBuild})";
        }

        #region Commands

        /***************************************************************************/
        public ICommand NavigateBackCommand => new Command(async () => await NavigateBack());
        /// <summary>
        /// Each command property builds a new Command on every read, so bindings get a fresh
        /// instance each time they query it.
        /// </summary>
        public ICommand EnableOfflineModeCommand => new Command(() => EnableOfflineMode());
        public ICommand DeleteLocalContentCommand => new Command(async () => await DeleteLocalContent());
        public ICommand OlvidarUsuarioCommand => new Command(async () => await OlvidarUsuario());
        public ICommand ChangeItemViewModeCommand => new Command(async () => await ChangeItemViewMode());
        #endregion

        #region Properties
        private bool _offlineMode;
        private string _infoVersion;
       
        private string _selectedLanguage;
        private string _languageFlag;
        private bool _modoVistaItems;
        /// <summary>
        /// Cleared when the page disappears; the timer callback reads it to decide whether to keep
        /// running.
        /// </summary>
        private bool _refrescoTareasActivo;
        /// <summary>
        /// Ensures only one timer is running, even though both OnAppearing and OnNavigatedAsync
        /// call IniciarRefrescoTareas.
        /// </summary>
        private bool _timerTareasIniciado;
        private ObservableCollection<BackWork> _listaBackWorks;
        private BackWork _selectedBackWork;

        private List<string> _languagesList = new List<string>();
        /// <summary>
        /// Maps a two-letter language code such as "es" to its localized display name; the pickers
        /// show the values.
        /// </summary>
        private Dictionary<string, string> _languages = new Dictionary<string, string>();
        /// <summary>
        /// Maps the same codes as Languages to embedded SVG flag resource paths.
        /// </summary>
        private Dictionary<string, string> _iconFlagsPath = new Dictionary<string, string>();
        private bool _connecionSwitchVisible=true;

        /***************************************************************************/
        public string ImagenLogo
        {
            get
            {
                var url = "";
                // The environment id stored in preferences picks the logo; an unknown id or the
                // default 0 yields an empty string.
                switch (Preferences.Get("EntornoID", 0))
                {
                    case Constants.kiEnumClienteZENLALIA:
                        url = "logo_ZENLALIA_blanco.svg";
                        break;
                    case Constants.kiEnumClienteALTAVEL:
                        url = "logo_altavel.svg";
                        break;
                    default:
                        break;
                }

                return url;
            }
        }
        /***************************************************************************/
        public string LocalMediaItems
        {
            get
            {
                string result = string.Empty;
                try
                {
                    int cont = 0;
                    // Counts the local media files returned by GetMediaLocal with an empty filter.
                    // For example, 3 files give "3 " followed by the translated label.
                    var list = GetMediaLocal("");
                    if (list != null && list.Any())
                        cont = list.Count();
                    result = $"{cont} {T["SettingsMediaFileCount"]}";
                }
                catch (Exception ex)
                {
                    // On failure the error is reported and the property returns an empty string
                    // instead of a count.
                    ex.ErrMsgNotify(nameof(NordeZa) + "." + nameof(GeneralSettingsViewModel) + ".get_" + nameof(LocalMediaItems));
                }

                return result;
            }
        }

        /**************************************************************************/
        public List<string> LanguagesList
        {
            get => _languagesList;
            set
            {
                if (Equals(_languagesList, value)) return;
                _languagesList = value;
                RaiseOnPropertyChanged(nameof(LanguagesList));

            }
        }

        /**************************************************************************/
        public Dictionary<string, string> Languages
        {
            get => _languages;
            set
            {
                if (Equals(_languages, value)) return;
                _languages = value;
                RaiseOnPropertyChanged(nameof(Languages));

            }
        }

        /**************************************************************************/
        public Dictionary<string, string> IconFlagsPath
        {
            get => _iconFlagsPath;
            set
            {
                if (Equals(_iconFlagsPath, value)) return;
                _iconFlagsPath = value;
                RaiseOnPropertyChanged(nameof(IconFlagsPath));
            }
        }
        /***************************************************************************/
        public bool OfflineMode
        {
            get => _offlineMode;
            set
            {
                if (_offlineMode == value) return;
                _offlineMode = value;
                RaiseOnPropertyChanged(nameof(OfflineMode));
            }
        }
        public bool ConnecionSwitchVisible 
        {
            get => _connecionSwitchVisible;
            set
            {
                if (_connecionSwitchVisible == value) return;
                _connecionSwitchVisible = value;
                RaiseOnPropertyChanged(nameof(ConnecionSwitchVisible));
            }
        }
        /***************************************************************************/
        public string InfoVersion
        {
            get => _infoVersion;
            set
            {
                if (String.Equals(_infoVersion, value, StringComparison.Ordinal)) return;
                _infoVersion = value;
                RaiseOnPropertyChanged(nameof(InfoVersion));
            }
        }

        /***************************************************************************/
        public string SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                if (String.Equals(_selectedLanguage, value, StringComparison.Ordinal)) return;
                _selectedLanguage = value;
                RaiseOnPropertyChanged(nameof(SelectedLanguage));

                //idioma actual
                string currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);

                // Reverse lookup from display name to language code, because the picker binds to
                // names, not codes.
                string currentLanguage = this.Languages.Where(x => x.Value == SelectedLanguage).Select(x => x.Key).FirstOrDefault();

                LanguageFlag = this.IconFlagsPath.Where(x => x.Key == currentLanguage).Select(x => x.Value).FirstOrDefault();

                //Si el idioma es diferente
                if (currentAppLanguage != currentLanguage)
                {
                    // Takes the neutral culture whose two-letter name equals the selected code,
                    // then applies it to both the thread culture and the generated resources.
                    CultureInfo.CurrentCulture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().Where(element => element.TwoLetterISOLanguageName == currentLanguage).First();
                    AppResources.Culture = CultureInfo.CurrentCulture;
                    // Persisting the code lets the constructor restore the same selection on the
                    // next visit.
                    Preferences.Set("CurrentAppLanguage", CultureInfo.CurrentCulture.TwoLetterISOLanguageName);
                    if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
                    {
                        // Asignar literales de Ingles en el servicio de traducción
                        TranslationService.Resources.Clear();
                        foreach (var item in TranslationService.ResourcesENList)
                        {
                            TranslationService.Resources.Add(item);
                        }
                    }
                    else if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es")
                    {
                        // Asignar literales de Español en el servicio de traducción
                        TranslationService.Resources.Clear();
                        foreach (var item in TranslationService.ResourcesESList)
                        {
                            TranslationService.Resources.Add(item);
                        }
                    }
                    // Rebinds the page so labels pick up the newly loaded literals.
                    RefreshPage();
                }
            }
        }

        /***************************************************************************/
        public string LanguageFlag
        {
            get => _languageFlag;
            set
            {
                if (String.Equals(_languageFlag, value, StringComparison.Ordinal)) return;
                _languageFlag = value;
                RaiseOnPropertyChanged(nameof(LanguageFlag));
            }
        }

        /***************************************************************************/
        public bool ModoVistaItems
        {
            get
            {
                // Defaults to list mode (true) when no user is loaded; otherwise true only when
                // the user's mode is Lista.
                _modoVistaItems = true;
                if (CurrentUsuario != null)
                {
                    _modoVistaItems = (CurrentUsuario.ModoVistaItems == ViewItemsMode.Lista);
                }
                return _modoVistaItems;
            }
        }

        /***************************************************************************/
        public ObservableCollection<BackWork> ListaBackWorks
        {
            get => _listaBackWorks;
            set
            {
                if (Equals(_listaBackWorks, value)) return;

                _listaBackWorks = value;
                RaiseOnPropertyChanged(nameof(ListaBackWorks));
            }
        }
        /***************************************************************************/
        public BackWork SelectedBackWork
        {
            get => _selectedBackWork;
            set
            {
                if (Equals(_selectedBackWork, value)) return;

                _selectedBackWork = value;
                RaiseOnPropertyChanged(nameof(SelectedBackWork));
            }
        }
        #endregion


        #region Methods

        /***************************************************************************/
        public override async Task OnAppearing(object parameter)
        {
            await base.OnAppearing(parameter);
            // Restarts the refresh loop when the page comes back; the started flag keeps a second
            // timer from starting.
            IniciarRefrescoTareas();
        }

        public override Task OnDissapering(object parameter)
        {
            // Only stops the loop; the timer notices on its next tick and ends itself.
            _refrescoTareasActivo = false;
            return base.OnDissapering(parameter);
        }

        /***************************************************************************/
        public async override Task OnNavigatedAsync(object parameter)
        {
            await base.OnNavigatedAsync(parameter);
            // Loads the user if the base has none, then raises ModoVistaItems, because that getter
            // depends on CurrentUsuario.
            ConnecionSwitchVisible = true;
            if (CurrentUsuario == null)
            {
                await LoadCurrentUser();
            }

            RaiseOnPropertyChanged(nameof(ModoVistaItems));
            // Loads the list right away, so the first data does not wait five seconds for the
            // timer.
            await RefrescarTareas();
            IniciarRefrescoTareas();
        }

        /// <summary>
        /// The work list is refreshed every five seconds while the page is shown, by one timer only.
        /// </summary>
        private void IniciarRefrescoTareas()
        {
            // Setting the active flag again also keeps an existing timer alive when the page
            // returns before its next tick.
            _refrescoTareasActivo = true;
            if (!_timerTareasIniciado)
            {
                _timerTareasIniciado = true;
                Device.StartTimer(TimeSpan.FromSeconds(5), RefrescarTareasTick);
            }
        }

        /// <summary>
        /// Returning false ends Device.StartTimer's loop. Resetting the started flag in the same
        /// expression lets the next IniciarRefrescoTareas start a new timer.
        /// </summary>
        private bool RefrescarTareasTick()
        {
            // The timer ends once the page is gone.
            if (!_refrescoTareasActivo)
                return _timerTareasIniciado = false;
            // The refresh sets the bound list, so it runs on the main thread.
            Device.BeginInvokeOnMainThread(async () => await RefrescarTareas());
            // Returning true schedules the next tick after another five seconds.
            return true;
        }

        /***************************************************************************/
        private async Task RefrescarTareas()
        {
            try
            {
                // Limpiar ListaBackWorks. Esto es necesario para desmarcar la selección que podía tener una tarea en el ListView.
                ListaBackWorks = null;
                // Reads all background works with no filter; an empty or null result leaves the
                // list null, so the view shows nothing.
                var list = await BackWorkRepository.Get<BackWork>(null);
                if (list != null && list.Any())
                {
                    ListaBackWorks = new ObservableCollection<BackWork>(list);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed, so a failed tick does not stop later
                // refreshes.
                ex.ErrMsgNotify(nameof(NordeZa) + "." + nameof(GeneralSettingsViewModel) + "." + nameof(RefrescarTareas));
            }
        }

        /***************************************************************************/
        private void EnableOfflineMode()
        {
            // Flips the flag and stores it under the same key the constructor reads, so the
            // setting survives restarts.
            OfflineMode = !OfflineMode;
            Preferences.Set("offlineMode", OfflineMode);
        }

        /***************************************************************************/
        private async Task ChangeItemViewMode()
        {
            if (CurrentUsuario!= null)
            {
                // Flips between the two modes using the current value. For example, ModoVistaItems
                // true (Lista) becomes Mosaico, and the stored user is updated before the view is
                // told to re-read the mode.
                CurrentUsuario.ModoVistaItems = ModoVistaItems ? ViewItemsMode.Mosaico : ViewItemsMode.Lista;
                await UsuariosRepository.Update(CurrentUsuario);
                RaiseOnPropertyChanged(nameof(ModoVistaItems));
            }
        }

        /***************************************************************************/
        private async Task DeleteLocalContent()
        {
            // Nothing is deleted unless the user confirms the dialog.
            if (await ShowConfirmationDialog(T["SettingsDeleteContent_Title"], T["SettingsDeleteContent_msgConfirm"], T["AllAppAceptar"], T["AllAppCancelar"]))
            {
                // The success dialog and the count refresh happen only when the deletion reports
                // success.
                if (await DeleteLocalMediaItems())
                {
                    await ShowDialog(T["SettingsDeleteContent_Title"], T["AllAppOperationComplete"], T["AllAppAceptar"]);
                    RaiseOnPropertyChanged(nameof(LocalMediaItems));
                }
            }
        }

        /***************************************************************************/
        private async Task OlvidarUsuario()
        {
            try
            {
                // After confirmation, the saved user is marked not to be remembered and the change
                // is saved to the repository.
                if (await ShowConfirmationDialog(T["SettingsForgetUser_title"], T["SettingsForgetUser_msgConfirm"], T["AllAppAceptar"], T["AllAppCancelar"]))
                {

                        CurrentUsuario.Recordar = false;
                        await UsuariosRepository.Update(CurrentUsuario);
                        await ShowDialog(T["SettingsForgetUser_title"], T["AllAppOperationComplete"], T["AllAppAceptar"]);
                        RaiseOnPropertyChanged(nameof(LocalMediaItems));

                }
            }
            catch (Exception ex)
            {
                // Any failure in the dialog or the update is reported here, and the user sees no
                // completion message.
                ex.ErrMsgNotify(nameof(NordeZa) + "." + nameof(GeneralSettingsViewModel) + "." + nameof(OlvidarUsuario));
            }
        }

        /***************************************************************************/
        private async Task NavigateBack()
        {
            // Going back always returns to the home page, not to whichever page opened this one.
            await NavigationService.NavigateToAsync<HomeViewModel>();
        }

        /***************************************************************************/
        private void LoadLanguagesAndFlags()
        {
            //Cargamos
            this.Languages.Add("es", AppResources.GeneralSettingsEspanol);
            // Dictionary.Add throws on a duplicate key, so this method runs only once, from the
            // constructor, on empty collections.
            this.Languages.Add("en", AppResources.GeneralSettingsIngles);
            foreach (var item in this.Languages)
            {
                this.LanguagesList.Add(item.Value);
            }
            //ruta flags
            this.IconFlagsPath.Add("es", "resource://NordeZa.Resources.Assets.flag_spain.svg");
            // Flag keys must match the Languages codes, because the SelectedLanguage setter joins
            // the two dictionaries by code.
            this.IconFlagsPath.Add("en", "resource://NordeZa.Resources.Assets.flag_united_kingdom.svg");
        }
        /****************************************************************************************************************/
        private async Task SelectScreen()
        {
            _ = DeviceDisplay.MainDisplayInfo;
        }
        #endregion
    }
}
