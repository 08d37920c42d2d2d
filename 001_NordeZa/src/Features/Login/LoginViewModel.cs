/*
 * Drives the login screen: on first appearance it prepares the local database and languages, then
 * tries an automatic sign-in with a remembered, enabled user stored locally. A manual login
 * validates the entered email and password and asks the communication service for a user. If the
 * service answers with the "offline" marker, the locally stored user and password are checked
 * instead. After a sign-in by either path, the user is saved with its remember flag, the company
 * is mapped to the "EntornoID" preference that also picks the logo, and navigation goes to the
 * splash screen.
 */
using NordeZa.Base;
using NordeZa.Features.SplashScreen;
using NordeZa.Models.Clientes;
using NordeZa.Models.SubClientes;
using NordeZa.Models.Usuarios;
using NordeZa.Repository;
using NordeZa.Services.Comunication;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using NordeZa.Utils;
using NordeZa.Views.Resources;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NordeZa.Features.Login
{
    using Usuario = NordeZa.Models.Usuarios.Usuario;

    public class LoginViewModel : BaseViewModel
    {
        /// <summary>
        /// Static, so it is shared by every instance. The constructor sets it, and either InitApp
        /// or OnNavigatedAsync clears it, so initialization runs only if OnAppearing comes first
        /// after construction.
        /// </summary>
        private static bool EjecucionInicial = false;

        private string _currentEmail = "";
        private string _currentPwd = "";
        private bool _recordarUsuario;
        private bool _userChecked;

        /// <summary>
        /// Each read of these properties builds a new Command around the async method.
        /// </summary>
        public ICommand LoginCommand => new Command(async () => await Login());
        public ICommand RestorePasswordCommand => new Command(async () => await RestorePassword());
        /// <summary>
        /// Chooses the logo from the "EntornoID" preference that SetAppClient writes. For example,
        /// a company of "fiba" is stored as kiEnumClienteALTAVEL and gives logo_fiba.svg. An unset
        /// preference reads as 0, and -1 or any unmatched value falls to the default logo.
        /// </summary>
        public string ImagenLogo
        {
            get
            {
                string imagenLogo = "";

                switch (Preferences.Get("EntornoID", 0))
                {
                    case Constants.kiEnumClienteZENLALIA:
                        imagenLogo = "logo_ACB_blanco.svg";
                        break;

                    case Constants.kiEnumClienteALTAVEL:
                        imagenLogo = "logo_fiba.svg";
                        break;

                    default:
                        imagenLogo = "logo_DORBENIX_home_blanco.svg";
                        break;
                }
                return imagenLogo;
            }
        }
        public string CurrentEmail
        {
            get => _currentEmail;
            set
            {
                // Ordinal comparison, so a change only in letter case still counts as new and
                // notifies.
                if (string.Equals(_currentEmail, value, StringComparison.Ordinal)) return;
                _currentEmail = value;
                OnChange(PropertyNames.CurrentEmail);
                RaiseOnPropertyChanged();
            }
        }

        public string CurrentPwd
        {
            get => _currentPwd;
            set
            {
                if (string.Equals(_currentPwd, value, StringComparison.Ordinal)) return;
                _currentPwd = value;
                OnChange(PropertyNames.CurrentPwd);
                RaiseOnPropertyChanged();
            }
        }

        public bool RecordarUsuario
        {
            get { return _recordarUsuario; }
            set
            {
                // Unlike the other setters, this one notifies only through OnChange.
                if (_recordarUsuario == value)
                    return;

                _recordarUsuario = value;
                OnChange(PropertyNames.RecordarUsuario);
            }
        }

        public bool UserChecked
        {
            get { return _userChecked; }
            set
            {
                if (_userChecked == value)
                    return;

                _userChecked = value;
                OnChange(PropertyNames.UserChecked);
                RaiseOnPropertyChanged();
            }
        }

        private string _recordarUsuarioMsg = "";

        public string RecordarUsuarioMsg
        {
            get => _recordarUsuarioMsg;

            set
            {
                if (string.Equals(_recordarUsuarioMsg, value, StringComparison.Ordinal)) return;
                _recordarUsuarioMsg = value;
                OnChange(PropertyNames.RecordarUsuarioMsg);
                RaiseOnPropertyChanged();
            }
        }

        private string _recuperarPasswordMsg = "";

        public string RecuperarPasswordMsg
        {
            get => _recuperarPasswordMsg;

            set
            {
                if (string.Equals(_recuperarPasswordMsg, value, StringComparison.Ordinal)) return;
                _recuperarPasswordMsg = value;
                OnChange(PropertyNames.RecuperarPasswordMsg);
                RaiseOnPropertyChanged();
            }
        }


        /// <summary>
        /// These repositories are created with the view model, over the same App.Database
        /// connection that InitApp later initializes.
        /// </summary>
        public IRepository<Usuario> UsuariosRepository = new Repository<Usuario>(App.Database.Database);

        public IRepository<Cliente> ClientesRepository = new Repository<Cliente>(App.Database.Database);
        public IRepository<SubCliente> SubClientesRepository = new Repository<SubCliente>(App.Database.Database);

        public LoginViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService) : base(navigationService, translationService, comunicationService)
        {
            UserChecked = false;
            EjecucionInicial = true;
        }

        /// <summary>
        /// Fem totes aquelles inicialitzacions per posar en marxa la aplicació
        /// </summary>
        private async Task InitApp()
        {


            // Runs before the language steps, which presumably use the database.
            await App.Database.InitializeAsync();



            await InsertDefaultLanguages();
            await LoadCurrentLanguage();

            EjecucionInicial = false;
        }

        /// <summary>
        /// The base call comes after InitApp, so the translations read below are loaded by then.
        /// The automatic check runs only when no navigation parameter was passed. The finally block
        /// always sets UserChecked, even if the check failed.
        /// </summary>
        public override async Task OnAppearing(object parameter)
        {
            if (EjecucionInicial) await InitApp();

            await base.OnAppearing(parameter);
            try
            {
                RecordarUsuarioMsg = T[TraduccionesEnum.LoginRecordarUsuario];
                RecuperarPasswordMsg = T[TraduccionesEnum.LoginRecuperarPwd];
                IsBusy = true;
                if (parameter == null)
                    await CheckUser();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.LoginViewModel.OnAppearing");
            }
            finally
            {
                IsBusy = false;
                EjecucionInicial = false;
                UserChecked = true;
            }
        }

        public override async Task OnNavigatedAsync(object parameter)
        {
            await base.OnNavigatedAsync(parameter);

            // Also clears the first-run flag, so a navigation before OnAppearing stops InitApp
            // from running.
            EjecucionInicial = false;

        }




        private async Task CheckUser()
        {
            // Takes a user marked to be remembered and not disabled. This skips the credential
            // prompt entirely. Since Login clears the table before an online insert, there is
            // usually at most one stored user.
            var user = await UsuariosRepository.Get(x => x.Recordar && x.Disabled == false);
            if (user != null)
            {
                SetAppClient(user.Company);
                // Sets IsOnline to true, as the login paths do, before saving.
                user.IsOnline = true; //preparamos el modo offline
                await UsuariosRepository.Update(user);
                await NavigationService.NavigateToAsync<SplashScreenViewModel>();
            }
        }

        private async Task Login()
        {
            Usuario usuario = new Usuario();
            try
            {
                IsBusy = true;
                // Both empty checks throw ArgumentNullException with a translated text. That
                // exception is caught by the outer handler, which only notifies and shows no
                // critical-error dialog.
                if (string.IsNullOrEmpty(CurrentEmail))
                {
                    throw new ArgumentNullException(nameof(CurrentEmail), T[TraduccionesEnum.AllAppUsuarioIncompleto]);
                }

                if (string.IsNullOrEmpty(CurrentPwd))
                {
                    throw new ArgumentNullException(nameof(CurrentPwd), T[TraduccionesEnum.AllAppUsuarioPasswordIncorrecto]);
                }

                usuario = await ComunicationService.NorneVik_LoginUsuario(CurrentEmail, CurrentPwd);









                // A null reply from the service ends the login silently, with no message and no
                // navigation.
                if (usuario != null)
                {


                    try
                    {
                        // The "offline" marker means the server could not be used. The login then
                        // succeeds only if a user with this email is stored locally and
                        // AuxTools.CheckPassword accepts the typed password against the stored
                        // one. Otherwise the translated offline error is thrown into the inner
                        // catch.
                        if (usuario.IdUsuario == "offline")
                        {
                            Usuario usuarioOff = await UsuariosRepository.Get(x => x.Mail == CurrentEmail);
                            if (usuarioOff == null || !AuxTools.CheckPassword(CurrentPwd, usuarioOff.password)) throw new Exception(T["ErrorMsg_LoginOfflineError"]);
                            usuario = usuarioOff;
                            // The remember choice on this screen overwrites the stored flag, so
                            // unticking it stops the next automatic login in CheckUser.
                            usuario.Recordar = RecordarUsuario;
                            usuario.IsOnline = true; //preparamos el modo offline
                            await UsuariosRepository.Update(usuario);
                        }
                        else
                        {
                            // Clearing first keeps only the newly signed-in user, so a remembered
                            // user from an earlier account cannot be picked up by CheckUser.
                            await UsuariosRepository.ClearTable();
                            usuario.Recordar = RecordarUsuario;
                            usuario.IsOnline = true; //preparamos el modo offline
                            await UsuariosRepository.Insert(usuario);

                        }

                        // Runs only after the user is saved, so a failure above skips navigation
                        // and goes to the inner notification.
                        SetAppClient(usuario.Company);
                        await NavigationService.NavigateToAsync<SplashScreenViewModel>();

                    }
                    catch (Exception ex)
                    {
                        AuxTools.ErrMsgNotify(ex, "NordeZa.LoginViewModel.Login", true);
                    }



                }
            }
            catch (ArgumentNullException ex)
            {
                AuxTools.ErrMsgNotify(ex, "Login", true);
            }
            catch (Exception ex)
            {
                // Any other failure, such as one from the service call, shows a translated
                // critical-error dialog with the exception message, then notifies. The null
                // fallbacks keep the dialog title and button from being null.
                await ShowDialog(T[TraduccionesEnum.AllAppInformacion] ?? "", T[TraduccionesEnum.AllAppErrorCritico] + " \r\n" + ex.Message + " \r\n " + T[TraduccionesEnum.AllAppConsulteST], T[TraduccionesEnum.AllAppAceptar] ?? "");
                AuxTools.ErrMsgNotify(ex, "NordeZa.LoginViewModel.Login");
            }

            finally
            {
                IsBusy = false;
            }
        }

        private async Task RestorePassword()
        {
            try
            {
                if (!string.IsNullOrEmpty(CurrentEmail))
                {
                    // A false reply from the service shows nothing. An empty email shows the
                    // incomplete-user message instead.
                    if (await ComunicationService.NorneVik_RequestPassword(CurrentEmail))
                    {
                        await ShowDialog(T[TraduccionesEnum.LoginRecuperarPwd], T[TraduccionesEnum.LoginRecuperarPwdMsg] + " " + CurrentEmail, T[TraduccionesEnum.AllAppAceptar]);
                    }
                }
                else
                {
                    await ShowDialog(T[TraduccionesEnum.LoginRecuperarPwd], T[TraduccionesEnum.AllAppUsuarioIncompleto], T[TraduccionesEnum.AllAppAceptar]);
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.LoginViewModel.RestorePassword");
            }
        }

        /// <summary>
        /// Maps the company code without regard to case onto the environment constant read by
        /// ImagenLogo. An unknown code stores -1, which selects the default logo.
        /// </summary>
        private void SetAppClient(string company)
        {
            switch (company.ToUpper())
            {
                case "ACB":
                    Preferences.Set("EntornoID", Constants.kiEnumClienteZENLALIA);
                    break;
                case "FIBA":
                    Preferences.Set("EntornoID", Constants.kiEnumClienteALTAVEL);
                    break;
                default:
                    Preferences.Set("EntornoID", -1);
                    break;
            }
        }

        public void CerrarApp()
        {
            CloseApp(true);
        }

        /// <summary>
        /// All property notifications go through here, using the names in PropertyNames.
        /// </summary>
        private void OnChange(string propertyName)
        {
            RaiseOnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Each constant equals the name of its property, e.g. "CurrentEmail", so notifications
        /// keep matching if a property is renamed.
        /// </summary>
        private static class PropertyNames
        {
            public const string CurrentEmail = nameof(CurrentEmail);
            public const string CurrentPwd = nameof(CurrentPwd);
            public const string RecordarUsuario = nameof(RecordarUsuario);
            public const string UserChecked = nameof(UserChecked);
            public const string RecordarUsuarioMsg = nameof(RecordarUsuarioMsg);
            public const string RecuperarPasswordMsg = nameof(RecuperarPasswordMsg);
        }
    }
}
