/*
 * Backs the user profile screen with bound properties for countries, genders, languages, birth
 * date and phone, plus flags that show which fields failed validation. Every setter returns early
 * when the value is unchanged and otherwise raises the change through both base notification
 * methods. Choosing a different language switches the current culture, stores it in Preferences,
 * reloads the translation resources for English or Spanish and refreshes this page. Navigating
 * here loads the current user. The commands toggle edit mode, validate and save the user through
 * UsuariosRepository, or write the user back and go to the login screen.
 */
using NordeZa.Base;
using NordeZa.Models.Usuarios;
using NordeZa.Resources;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.SaveImage;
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
using Xamarin.Forms.Internals;

namespace NordeZa.Features.Usuario
{
    using Usuario = NordeZa.Models.Usuarios.Usuario;

    public class PerfilUsuarioViewModel : BaseViewModel
    {
        readonly ISaveImageService _saveImageService;

        /// <summary>
        /// Country objects; PaisesList holds plain strings separately, and PaisSelected is a
        /// string, so the selection is not tied to a Pais instance here.
        /// </summary>
        List<Models.Paises.Pais> _paises = new List<Models.Paises.Pais>();
        ObservableCollection<string> _paisesList = new ObservableCollection<string>();

        string _paisSelected;

        ObservableCollection<string> _generosList;

        List<string> _languagesList = new List<string>();
        /// <summary>
        /// Keyed by two-letter language code with the display text as value; SelectedLanguage and
        /// the constructor translate between the two through this map.
        /// </summary>
        Dictionary<string, string> _languages = new Dictionary<string, string>();
        string _selectedLanguage;

        bool _isEditEnabled;

        string _fechaNacimiento;
        private bool _fechaNacimientoValid = true;

        string _telefono;

        private bool _nombreUsuarioValid = true;
        private bool _apellidosUsuarioValid = true;

        /// <summary>
        /// Equals here compares references, so assigning a different list with the same contents
        /// still notifies; the same guard-then-notify shape repeats in each setter below.
        /// </summary>
        public List<Models.Paises.Pais> Paises
        {
            get => _paises;
            set
            {
                if (Equals(_paises, value))
                    return;

                _paises = value;
                OnPropertyChanged(nameof(Paises));
                RaiseOnPropertyChanged(nameof(Paises));
            }
        }
        public ObservableCollection<string> PaisesList
        {
            get => _paisesList;
            set
            {
                if (Equals(_paisesList, value))
                    return;

                _paisesList = value;
                OnPropertyChanged(nameof(PaisesList));
                RaiseOnPropertyChanged(nameof(PaisesList));
            }
        }
        public string PaisSelected
        {
            get => _paisSelected;
            set
            {
                // Ordinal comparison, so a value that differs only in case or accents counts as a
                // change and notifies.
                if (string.Equals(_paisSelected, value, System.StringComparison.Ordinal))
                    return;

                _paisSelected = value;
                OnPropertyChanged(nameof(PaisSelected));
                RaiseOnPropertyChanged(nameof(PaisSelected));
            }
        }
        public ObservableCollection<string> GenerosList
        {
            get => _generosList;
            set
            {
                if (Equals(_generosList, value))
                    return;

                _generosList = value;
                OnPropertyChanged(nameof(GenerosList));
                RaiseOnPropertyChanged(nameof(GenerosList));
            }
        }

        // Idioma
        public List<string> LanguagesList
        {
            get => _languagesList;
            set
            {
                if (Equals(_languagesList, value))
                    return;

                _languagesList = value;
                OnPropertyChanged(nameof(LanguagesList));
                RaiseOnPropertyChanged(nameof(LanguagesList));
            }
        }
        public Dictionary<string, string> Languages
        {
            get => _languages;
            set
            {
                if (Equals(_languages, value))
                    return;

                _languages = value;
                OnPropertyChanged(nameof(Languages));
                RaiseOnPropertyChanged(nameof(Languages));
            }
        }
        public string SelectedLanguage
        {
            get => _selectedLanguage;
            // Besides notifying, this setter applies the language, so assigning it has side
            // effects on culture, Preferences and the translation resources.
            set
            {
                if (string.Equals(_selectedLanguage, value, System.StringComparison.Ordinal))
                    return;

                _selectedLanguage = value;
                OnPropertyChanged(nameof(SelectedLanguage));
                RaiseOnPropertyChanged(nameof(SelectedLanguage));

                string currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);
                // Reverse lookup from display text to code: if Languages maps "en" to "English",
                // selecting "English" yields "en"; an unknown text yields null.
                string currentLanguage = Languages.Where(x => x.Value == SelectedLanguage).Select(x => x.Key).FirstOrDefault();
                // Skips all culture work when the stored preference already matches, so
                // reselecting the active language does not refresh the page.
                if (currentAppLanguage != currentLanguage)
                {
                    // First throws InvalidOperationException when no neutral culture has that
                    // two-letter name, including when the lookup above returned null.
                    CultureInfo.CurrentCulture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).ToList().First(element => element.TwoLetterISOLanguageName == currentLanguage);
                    AppResources.Culture = CultureInfo.CurrentCulture;
                    Preferences.Set("CurrentAppLanguage", CultureInfo.CurrentCulture.TwoLetterISOLanguageName);

                    // Only "en" and "es" swap the resource list; any other culture keeps whatever
                    // TranslationService.Resources already held.
                    if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en")
                    {
                        TranslationService.Resources.Clear();
                        foreach (var item in TranslationService.ResourcesENList)
                            TranslationService.Resources.Add(item);
                    }
                    else if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es")
                    {
                        TranslationService.Resources.Clear();
                        foreach (var item in TranslationService.ResourcesESList)
                            TranslationService.Resources.Add(item);
                    }

                    // The task is discarded, so the setter returns before the page refresh
                    // finishes and does not observe its exceptions.
                    _ = RefreshUserProfile();
                }
            }
        }

        /// <summary>
        /// Asks the navigation service to rebuild the page for this view model type so bindings
        /// pick up the newly loaded resources.
        /// </summary>
        async Task RefreshUserProfile()
        {
            await NavigationService.RefreshPageAsync<PerfilUsuarioViewModel>();
            return;
        }

        public bool IsEditEnabled
        {
            get => _isEditEnabled;
            set
            {
                if (_isEditEnabled == value)
                    return;

                _isEditEnabled = value;
                OnPropertyChanged(nameof(IsEditEnabled));
                RaiseOnPropertyChanged(nameof(IsEditEnabled));
            }
        }
        public string FechaNacimiento
        {
            get => _fechaNacimiento;
            set
            {
                if (string.Equals(_fechaNacimiento, value, System.StringComparison.Ordinal))
                    return;

                _fechaNacimiento = value;
                OnPropertyChanged(nameof(FechaNacimiento));
                RaiseOnPropertyChanged(nameof(FechaNacimiento));
                // Validity is recomputed after the change notification; null, empty or any text
                // not matching dd/MM/yyyy marks the date invalid.
                FechaNacimientoValid = !String.IsNullOrEmpty(FechaNacimiento) && IsDateTime(FechaNacimiento);
            }
        }
        public bool FechaNacimientoValid
        {
            get => _fechaNacimientoValid;
            set
            {
                if (_fechaNacimientoValid == value)
                    return;

                _fechaNacimientoValid = value;
                OnPropertyChanged(nameof(FechaNacimientoValid));
                RaiseOnPropertyChanged(nameof(FechaNacimientoValid));
            }
        }

        public bool NombreUsuarioValid
        {
            get => _nombreUsuarioValid;
            set
            {
                if (_nombreUsuarioValid == value)
                    return;

                _nombreUsuarioValid = value;
                OnPropertyChanged(nameof(NombreUsuarioValid));
                RaiseOnPropertyChanged(nameof(NombreUsuarioValid));
            }
        }
        public bool ApellidosUsuarioValid
        {
            get => _apellidosUsuarioValid;
            set
            {
                if (_apellidosUsuarioValid == value)
                    return;

                _apellidosUsuarioValid = value;
                OnPropertyChanged(nameof(ApellidosUsuarioValid));
                RaiseOnPropertyChanged(nameof(ApellidosUsuarioValid));
            }
        }
        public string Telefono
        {
            get => _telefono;
            set
            {
                if (string.Equals(_telefono, value, System.StringComparison.Ordinal))
                    return;

                _telefono = value;
                OnPropertyChanged(nameof(Telefono));
                RaiseOnPropertyChanged(nameof(Telefono));
            }
        }

        /// <summary>
        /// Each read of these properties builds a new Command instance wrapping the async method.
        /// </summary>
        public ICommand EditUserProfileCommand => new Command(async () => await EditUserProfile());
        public ICommand SaveUserCommand => new Command(async () => await SaveUser());
        public ICommand LogoutCommand => new Command(async () => await Logout());

        /// <summary>
        /// The image service comes from the Xamarin.Forms DependencyService rather than the
        /// constructor parameters.
        /// </summary>
        public PerfilUsuarioViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService) : base(navigationService, translationService, comunicationService)
        {
            _saveImageService = DependencyService.Get<ISaveImageService>();

            string currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);
            // FirstOrDefault on key/value pairs returns a default pair when nothing matches, so
            // Value is null instead of an exception being thrown.
            string currentLanguage = Languages.Where(x => x.Key == currentAppLanguage).FirstOrDefault().Value;
            // A null or unmatched result leaves SelectedLanguage equal to its initial null, so the
            // setter returns early and no culture change runs during construction.
            SelectedLanguage = LanguagesList.Where(x => x == currentLanguage).FirstOrDefault();
        }

        public override async Task OnNavigatedAsync(object parameter)
        {
            // Base navigation handling runs first, then the two loaders run in sequence.
            await base.OnNavigatedAsync(parameter);

            await LoadCurrentUser();
            await LoadCurrentUsuario();
        }

        async Task Logout()
        {
            try
            {
                // Reloads the stored record by the current user's id and writes it back before
                // leaving for the login screen.
                Usuario usuario = await UsuariosRepository.Get(x => x.IdUsuario == CurrentUsuario.IdUsuario);
                await UsuariosRepository.Update(usuario);
                await NavigationService.NavigateToAsync<Login.LoginViewModel>();
            }
            catch (Exception ex)
            {
                // Any failure in the lookup, update or navigation is reported here with a tag
                // naming this class and method, and the user stays on this page.
                AuxTools.ErrMsgNotify(ex, $"NordeZa.{nameof(PerfilUsuarioViewModel)}.{nameof(Logout)}");
            }
        }

        protected bool IsDateTime(string text)
        {
            // Exact invariant parse with two-digit day and month: "05/03/1990" passes, while
            // "31/02/1990" and "1990-03-05" fail.
            return DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        async Task LoadCurrentUsuario()
        {
        }
        async Task EditUserProfile()
        {
            // Without a loaded user the edit flag is left untouched and an information dialog is
            // shown instead.
            if (CurrentUsuario != null)
            {
                IsEditEnabled = !IsEditEnabled;
            }
            else
            {
                // The ?? "" fallbacks keep the dialog from receiving null when a translation key
                // has no entry.
                await ShowDialog(T["AllAppInformacion"] ?? "", T["AlAppUsuarioNoEncontrado"] ?? "", T["AllAppAceptar"] ?? "");
            }
        }

        async Task SaveUser()
        {
            // When no user is loaded, the method does nothing and shows no dialog.
            if (CurrentUsuario != null)
            {
                // Both flags are assigned before the check so the view can mark every empty field
                // at once, not only the first.
                NombreUsuarioValid = !string.IsNullOrEmpty(CurrentUsuario.Name);
                ApellidosUsuarioValid = !string.IsNullOrEmpty(CurrentUsuario.Surname);

                if (NombreUsuarioValid && ApellidosUsuarioValid)
                {
                    try
                    {
                        await UsuariosRepository.Update(CurrentUsuario);
                        await ShowDialog(T["AllAppInformacion"] ?? "", T["AllAppUsuarioActualizado"] ?? "", T["AllAppAceptar"] ?? "");
                    }
                    catch (Exception ex)
                    {
                        // String concatenation treats a missing "AllAppMotivo" translation as
                        // empty, so the exception message is still shown.
                        await ShowDialog(T["AllAppIncidencia"] ?? "", T["AllAppMotivo"] + ": " + ex.Message, T["AllAppAceptar"] ?? "");
                    }
                }
                else
                {
                    // Reached when the name or surname is null or empty; nothing is written to the
                    // repository.
                    await ShowDialog(T["AllAppInformacion"] ?? "", T["AllAppUsuarioIncompleto"] ?? "", T["AllAppAceptar"] ?? "");
                }
            }
        }
    }
}
