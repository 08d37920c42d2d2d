/*
 * Shared base for the app's Xamarin.Forms view models: it raises property change events, holds
 * services taken from the constructor, DependencyService and the Autofac container, exposes
 * bindable commands, and wraps the local repositories. Translation data flows in two steps:
 * InsertDefaultLanguages reads the embedded EN and ES resource sets into per-instance lists and
 * stores missing keys, then LoadCurrentLanguage copies those lists into TranslationService's
 * static lists for the chosen culture. Server data flows through LoadReports, which clears the
 * report and slide tables and inserts fresh reports, then LoadSlides, which fetches slides per
 * report and splits their media and attributes into inserts and updates. DownloadMediaItems then
 * fetches media files into a local folder, tracked by a BackWork record. CurrentUsuario, which
 * these calls read, is set by LoadCurrentUser through OnNavigatedAsync or InitMasterData.
 */
using System;
using PropertyChanged;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using NordeZa.Services.Navigation;
using NordeZa.Services.Translation;
using NordeZa.Services.AdvancedTimer;
using NordeZa.Services.Comunication;
using NordeZa.Services.TitleBar;
using NordeZa.Services.BaseUrl;
using NordeZa.Services.Device;
using NordeZa.Services.SaveImage;
using System.Windows.Input;
using Xamarin.Forms;
using NordeZa.Features.Configuration.GeneralSettings;
using NordeZa.Bootstrapping;
using Xamarin.Essentials;
using NordeZa.Features.Home;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using NordeZa.Extensions;
using Autofac;
using Dasync.Collections;
using NordeZa.Models.Culture;
using NordeZa.Repository;
using System.Collections;
using System.Resources;
using ResourceManager = System.Resources.ResourceManager;
using Newtonsoft.Json;
using System.Globalization;
using NordeZa.Models.LogErrores;
using NordeZa.Features.Colecciones.HomeColecciones;
using NordeZa.Models.ReportSlides;
using NordeZa.Models.Reports;
using NordeZa.Models.Usuarios;
using NordeZa.Models.BackWorks;
using NordeZa.Utils;
using NordeZa.Features.Usuario;

namespace NordeZa.Base
{
    /// <summary>
    /// Asks the PropertyChanged weaver to add change notification; the hand-written setters below
    /// also call RaiseOnPropertyChanged themselves.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class BaseViewModel: IViewModelBase, INotifyPropertyChanged
    {
        public readonly INavigationService NavigationService;
        /// <summary>
        /// Resolved from the container in the constructor and started there with a 1000 ms interval
        /// that calls CheckNewData.
        /// </summary>
        public readonly IAdvancedTimer _timer;
        public readonly iComunicationService ComunicationService;

        /// <summary>
        /// Repositories over the culture database, built at field initialisation, so App.Database
        /// must already be set when any view model is constructed.
        /// </summary>
        private IRepository<AppResources> AppResourcesRepository = new Repository<AppResources>(App.Database.CultureDatabase);
        private IRepository<AppResourcesEN> AppResourcesENRepository = new Repository<AppResourcesEN>(App.Database.CultureDatabase);
        private IRepository<AppResourcesES> AppResourcesESRepository = new Repository<AppResourcesES>(App.Database.CultureDatabase);

        /// <summary>
        /// Every entry read from the embedded EN resource set; the matching Insert list holds only
        /// the entries whose Name was not yet stored. Both are per instance, so LoadCurrentLanguage
        /// copies from them only after InsertDefaultLanguages ran on the same instance.
        /// </summary>
        List<AppResourcesEN> ResourcesENList = new List<AppResourcesEN>();
        List<AppResourcesEN> ResourcesENListInsert = new List<AppResourcesEN>();
        List<AppResourcesES> ResourcesESList = new List<AppResourcesES>();
        List<AppResourcesES> ResourcesESListInsert = new List<AppResourcesES>(); 

        /// <summary>
        /// Translation lookup by key; callers guard some lookups with ?? "" before handing them to
        /// dialogs.
        /// </summary>
        public ITranslationService T { get; set; }

        private readonly ITitleBarService _titleBarService;
        private readonly IBaseUrl _baseUrlService;
        private readonly IDeviceService _deviceService;
        private readonly ISaveImageService _saveImageService;
        /// <summary>
        /// Set once by the static constructor and shared by every instance.
        /// </summary>
        private static string _initDefaultDate;
        #region Metodos Soporte
        /// <summary>
        /// EN and ES are handled in separate try blocks, so a failure while loading or storing EN
        /// still lets ES run.
        /// </summary>
        public async Task  InsertDefaultLanguages()
        {
            // Base names of the embedded resource sets inside this assembly; ES is a separate base
            // name, not a satellite of the EN one.
            const string cultureBaseNameEN = "NordeZa.Resources.AppResources";
            const string cultureBaseNameES = "NordeZa.Resources.AppResources_es";

            try
            {
                // Rows already stored, used to skip keys that exist by Name.
                var ResEN = await this.AppResourcesENRepository.Get();


                var resourceManagerEN = new ResourceManager(cultureBaseNameEN, typeof(Base.BaseViewModel).GetTypeInfo().Assembly);
                var cultureInfoEN = new CultureInfo("EN", false);
                // GetResourceSet with createIfNotExists and tryParents both true loads the set if
                // needed and falls back to parent cultures when no EN-specific set exists.
                var resourceSetEN = resourceManagerEN.GetResourceSet(cultureInfoEN, true, true);

                foreach (var item in resourceSetEN)
                {
                    var newAppResEn = new AppResourcesEN();
                    newAppResEn.Name = ((DictionaryEntry)item).Key.ToString();
                    newAppResEn.Value = ((DictionaryEntry)item).Value.ToString();
                    // Example: if the table already holds a row named "Hello", that entry goes
                    // only into ResourcesENList, not into the insert list, so a rerun stores no
                    // duplicate.
                    if (!ResEN.Any(x => x.Name == newAppResEn.Name))
                    {
                        this.ResourcesENListInsert.Add(newAppResEn);
                    }
                    this.ResourcesENList.Add(newAppResEn);
                }
                // ErrMsgNotify with a null exception is used here to log the number of entries
                // read.
                AuxTools.ErrMsgNotify(null, $"Lista recursos EN: {this.ResourcesENList.Count}");
                // ParallelForEachAsync runs the inserts concurrently, so the order in which rows
                // reach the table is not fixed.
                await this.ResourcesENListInsert.ParallelForEachAsync(async resource =>
                {
                    await this.AppResourcesENRepository.Insert(resource);
                });
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.InsertDefaultLanguages (EN)");
            }

            try
            {
                // Same steps as the EN block, against the ES table and resource set.
                var ResES = await this.AppResourcesESRepository.Get();


                var resourceManagerES = new ResourceManager(cultureBaseNameES, typeof(BaseViewModel).GetTypeInfo().Assembly);
                var cultureInfoES = new CultureInfo("ES", false);
                var resourceSetES = resourceManagerES.GetResourceSet(cultureInfoES, true, true);

                foreach (var item in resourceSetES)
                {
                    var newAppResEs = new AppResourcesES();
                    newAppResEs.Name = ((DictionaryEntry)item).Key.ToString();
                    newAppResEs.Value = ((DictionaryEntry)item).Value.ToString();
                    // Keys already stored in ES are not inserted again, but they still go into the
                    // full ES list.
                    if (!ResES.Any(x => x.Name == newAppResEs.Name))
                    {
                        this.ResourcesESListInsert.Add(newAppResEs);
                    }
                    this.ResourcesESList.Add(newAppResEs);
                }
                AuxTools.ErrMsgNotify(null, $"Lista recursos ES: {this.ResourcesESList.Count}");
                await this.ResourcesESListInsert.ParallelForEachAsync(async resource =>
                {
                    await this.AppResourcesESRepository.Insert(resource);
                });
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.InsertDefaultLanguages (ES)");
            }
        }
        /// <summary>
        /// Picks the culture from the "CurrentAppLanguage" preference (a two-letter code) or else
        /// the device culture, then rebuilds TranslationService's static lists. en and es read from
        /// the lists filled by InsertDefaultLanguages; any other language reads its rows from the
        /// repository and falls back to English.
        /// </summary>
        public async Task LoadCurrentLanguage()
        {
            try
            {
                var resources = new List<AppResources>();
                var currentAppLanguage = Preferences.Get("CurrentAppLanguage", string.Empty);
                var currentCulture = System.Globalization.CultureInfo.CurrentCulture;
                if (!(string.IsNullOrEmpty(currentAppLanguage)))
                {
                    // First throws if no neutral culture has that two-letter code; the catch below
                    // logs it and the lists stay as they were.
                    currentCulture = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                                        .ToList()
                                        .First(element => element.TwoLetterISOLanguageName == currentAppLanguage);
                }

                // Fresh lists on each call, so calling this again replaces the entries rather than
                // appending a second copy.
                TranslationService.Resources = new List<AppResources>();
                TranslationService.ResourcesENList = new List<AppResourcesEN>();
                TranslationService.ResourcesESList = new List<AppResourcesES>();
                // The ES list is always copied in full; only when the culture is es do its entries
                // also become the active Resources.
                foreach (var item in this.ResourcesESList)
                {
                    if (currentCulture.TwoLetterISOLanguageName == "es")
                    {
                        TranslationService.Resources.Add(item);
                    }
                    TranslationService.ResourcesESList.Add(item);
                }
                foreach (var item in this.ResourcesENList)
                {
                    if (currentCulture.TwoLetterISOLanguageName == "en")
                    {
                        TranslationService.Resources.Add(item);
                    }
                    TranslationService.ResourcesENList.Add(item);
                }
                // For any other language the loops above added nothing to Resources, so it is
                // filled here.
                if (currentCulture.TwoLetterISOLanguageName != "en" && currentCulture.TwoLetterISOLanguageName != "es")
                {
                    // Codes are looked up upper-cased, e.g. culture "fr" queries "FR".
                    resources = await AppResourcesRepository.GetAppResources(currentCulture.TwoLetterISOLanguageName.ToUpper());

                    if (resources.Any())
                    {
                        TranslationService.Resources = resources;
                    }
                    else
                    {
                        // Example: culture "de" with no stored rows ends with Resources holding
                        // the English entries.
                        foreach (var item in this.ResourcesENList)
                        {
                            TranslationService.Resources.Add(item);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.LoadCurrentLanguage");
            }
        }
        #endregion
        #region Properties

        private Models.ParametrosServicio.ParametrosServicio _currentParametros;
        /// <summary>
        /// Equals skips the event when the same or an equal object is assigned again.
        /// </summary>
        public Models.ParametrosServicio.ParametrosServicio CurrentParametros
        {
            get
            {
                return _currentParametros;
            }
            set
            {
                if (Equals(_currentParametros, value))
                    return;
                _currentParametros = value;
                RaiseOnPropertyChanged(nameof(CurrentParametros));
            }
        }

        /// <summary>
        /// Read in the constructor from the "lastRegisteredDate" preference.
        /// </summary>
        private DateTime _lastRegisteredDate;

        private Usuario _currentUsuario;
        public Usuario CurrentUsuario
        {
            get
            {
                return _currentUsuario;
            }
            set
            {
                if (Equals(_currentUsuario, value))
                    return;
                _currentUsuario = value;
                RaiseOnPropertyChanged(nameof(CurrentUsuario));
            }
        }

        /// <summary>
        /// Taken from VersionTracking once, when the instance is created.
        /// </summary>
        private string _currentVersion = VersionTracking.CurrentVersion;
        public string CurrentVersion
        {
            get
            {
                return _currentVersion;
            }
            set
            {
                // Ordinal comparison, so only exact character matches count as unchanged.
                if (string.Equals(_currentVersion, value, StringComparison.Ordinal))
                    return;
                _currentVersion = value;
                RaiseOnPropertyChanged(nameof(CurrentVersion));
            }
        }

        /// <summary>
        /// True between OnAppearing and OnDissapering.
        /// </summary>
        private bool _canContinue;
        /// <summary>
        /// Kept in a field so OnAppearing can subscribe the very same delegate again after
        /// OnDissapering removed it.
        /// </summary>
        private readonly Action<NordeZa.Services.KeyboardListener.IKeyboardListener, Tuple<string, bool>> _keyboardHandler;
        private bool _currentKeyIsPresed = false;
        private double _currentScale;
        public double CurrentScale
        {
            get
            {
                return _currentScale;
            }
            set
            {
                // Exact double equality decides whether a change is raised.
                if (_currentScale == value)
                    return;
                _currentScale = value;
                RaiseOnPropertyChanged(nameof(CurrentScale));
            }
        }

        private bool _isRefreshing;
        protected bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                if (_isRefreshing == value)
                    return;
                _isRefreshing = value;
                RaiseOnPropertyChanged(nameof(IsRefreshing));
            }
        }

        bool _isBusy;
        /// <summary>
        /// Set true at the start of the load, delete and sync methods and reset to false in their
        /// finally blocks.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                    return;
                _isBusy = value;
                RaiseOnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Progress text shown during the load methods; cleared to "" when they end.
        /// </summary>
        private string _msgStatus;
        public string MsgStatus
        {
            get
            {
                return _msgStatus;
            }
            set
            {
                if (string.Equals(_msgStatus, value, StringComparison.Ordinal))
                    return;
                _msgStatus = value;
                RaiseOnPropertyChanged(nameof(MsgStatus));
            }
        }

        private string _currentDate;
        public string CurrentDate
        {
            get
            {
                return _currentDate;
            }
            set
            {
                if (string.Equals(_currentDate, value, StringComparison.Ordinal))
                    return;
                _currentDate = value;
                RaiseOnPropertyChanged(nameof(CurrentDate));
            }
        }

        /// <summary>
        /// Name of the key currently held; the keyboard handler resets it to empty on release.
        /// </summary>
        private string _currentKey = string.Empty;
        public string CurrentKey
        {
            get
            {
                return _currentKey;
            }
            set
            {
                if (string.Equals(_currentKey, value, StringComparison.Ordinal))
                    return;
                _currentKey = value;
                RaiseOnPropertyChanged(nameof(CurrentKey));
            }
        }

        public bool CurrentKeyIsPresed
        {
            get
            {
                return _currentKeyIsPresed;
            }
            set
            {
                if (_currentKeyIsPresed == value)
                    return;
                _currentKeyIsPresed = value;
                RaiseOnPropertyChanged(nameof(CurrentKeyIsPresed));
            }
        }

        private Stream _currentStream;
        /// <summary>
        /// Set by PickAndShow to a read stream opened on a picked image file.
        /// </summary>
        public Stream CurrentStream
        {
            get
            {
                return _currentStream;
            }

            set
            {
                if (Equals(_currentStream, value))
                    return;
                _currentStream = value;
                RaiseOnPropertyChanged(nameof(CurrentStream));
            }
        }
        Thickness _pageDynamicMargin;
        /// <summary>
        /// Thickness is a value type, so == compares all four sides.
        /// </summary>
        public Thickness PageDynamicMargin
        {
            get => _pageDynamicMargin;
            set
            {
                if (_pageDynamicMargin == value)
                    return;

                _pageDynamicMargin = value;
                RaiseOnPropertyChanged(nameof(PageDynamicMargin));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of a command property builds a new Command that wraps the matching private
        /// method.
        /// </summary>
        public ICommand MinimizeAppCommand
        {
            get
            {
                return new Command(async () => await MinimizeApp());
            }
        }

        public ICommand CloseAppCommand
        {
            get
            {
                // Passes false, so this command closes without the confirmation dialog that
                // CloseApp shows by default.
                return new Command(() => CloseApp(false));
            }
        }

        public ICommand NavigateToConfigurationCommand
        {
            get
            {
                return new Command(async () => await NavigateToConfiguration());
            }
        }

        public ICommand NavigateToGeneralSettingsCommand
        {
            get
            {
                return new Command(async () => await NavigateToGeneralSettings());
            }
        }

        public ICommand NavigateToHomeCommand
        {
            get
            {
                return new Command(async () => await NavigateToHome());
            }
        }

        public ICommand NavigateBackCommand
        {
            get
            {
                return new Command(async () => await NavigateBack());
            }
        }
        public ICommand ClosePopupCommand
        {
            get
            {
                return new Command(async () => await ClosePopup());
            }
        }
        public ICommand OpenLinkWithBrowserCommand
        {
            get
            {
                // The string parameter becomes a Uri; a null or relative string makes the Uri
                // constructor throw before the browser is opened.
                return new Command<string>(async (string url) => await OpenLinkWithBrowser(new Uri(url)));
            }
        }
        public ICommand EnableFakeHourCommand
        {
            get
            {
                return new Command(() => EnableFakeHour());
            }
        }

        public ICommand NavigateToUserProfileCommand
        {
            get
            {
                return new Command(async () => await NavigateToUserProfile());
            }
        }
        #endregion




        #region Repositories
        /// <summary>
        /// Repositories over the main database, created per instance; they hold users, reports with
        /// their permissions, date ranges and user links, slides with attributes and media, and
        /// background work records.
        /// </summary>
        public IRepository<Usuario> UsuariosRepository = new Repository<Usuario>(App.Database.Database);
        public IRepository<Report> ReportsRepository = new Repository<Report>(App.Database.Database);
        public IRepository<ReportPermission> ReportPermissionRepository = new Repository<ReportPermission>(App.Database.Database);
        public IRepository<ReportDateRange> ReportDateRangeRepository = new Repository<ReportDateRange>(App.Database.Database);
        public IRepository<ReportUser> ReportUserRepository = new Repository<ReportUser>(App.Database.Database);
        public IRepository<Slide> SlidesRepository = new Repository<Slide>(App.Database.Database);
        public IRepository<SlideAttribute> SlidesAttributesRepository = new Repository<SlideAttribute>(App.Database.Database);
        public IRepository<SlideMedia> SlidesMediaRepository = new Repository<SlideMedia>(App.Database.Database);
        public IRepository<BackWork> BackWorkRepository = new Repository<BackWork>(App.Database.Database);
        #endregion
        /// <summary>
        /// Each view model starts its own one-second timer and subscribes to keyboard messages. The
        /// subscription is removed in OnDissapering and made again in OnAppearing, but the timer is
        /// not stopped there.
        /// </summary>
        public BaseViewModel(INavigationService navigationService, ITranslationService translationService, iComunicationService comunicationService)
        {
            // T is the translation service that the dialogs and status messages below index into.
            NavigationService = navigationService;
            ComunicationService = comunicationService;
            T = translationService;

            // Platform implementations looked up from DependencyService for title bar, base URL,
            // device and image saving.
            _titleBarService = DependencyService.Get<ITitleBarService>();
            _baseUrlService = DependencyService.Get<IBaseUrl>();
            _deviceService = DependencyService.Get<IDeviceService>();
            _saveImageService = DependencyService.Get<ISaveImageService>();

            // Bootstrapper.Container must be built before any view model is constructed.
            _timer = Bootstrapper.Container.Resolve<IAdvancedTimer>();

            // The fallback is the current UTC time formatted and parsed back with the same
            // invariant pattern, which drops fractions of a second, plus one minute. Example:
            // 10:15:30.750 UTC gives 10:16:30.
            _lastRegisteredDate = Preferences.Get("lastRegisteredDate", DateTime.ParseExact(DateTime.Now.ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture), "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture).AddMinutes(1));
            // CheckNewData runs each 1000 ms for as long as the timer runs.
            _timer.InitTimer(1000, CheckNewData);
            _timer.StartTimer();
            // Item1 carries the key name and Item2 whether it is pressed; on release the key is
            // cleared, so CurrentKey is non-empty only while a key is held.
            _keyboardHandler = (sender, args) =>
            {
                this.CurrentKey = args.Item1;
                if (Device.RuntimePlatform == "macOS")
                {
                    if (CurrentKey == NordeZa.Enums.Key.RightMouse.ToString())
                    {
                        this.CurrentKey = NordeZa.Enums.Key.RightMouse.ToString();
                    }
                }
                this.CurrentKeyIsPresed = args.Item2;
                if (this.CurrentKeyIsPresed == false)
                {
                    this.CurrentKey = string.Empty;
                }
            };
            // The sender type and argument type are taken from the delegate, and they match the
            // types OnDissapering passes to Unsubscribe.
            MessagingCenter.Subscribe(this, "KeyboardListener", _keyboardHandler);
        }

        #region Navigation and Nav
        private async Task NavigateToUserProfile()
        {
            await NavigationService.NavigateToAsync<PerfilUsuarioViewModel>();
        }
        #endregion
        public void CheckNewData(object sender, EventArgs e)
        {


        }
        protected void RefreshCurrentDate()
        {
        }
        private async Task SyncData()
        {
        }

        /// <summary>
        /// SystemPreferred lets the platform choose between an in-app browser and the external one.
        /// </summary>
        private async Task OpenLinkWithBrowser(Uri uri)
        {
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }
        #region Image and Media

        /// <summary>
        /// Returns null for a null stream. Setting Position needs a seekable stream; every byte is
        /// buffered in memory, and Base64 turns each 3 bytes into 4 characters.
        /// </summary>
        protected async Task<string> ConvertToBase64(System.IO.Stream stream)
        {
            if (stream != null)
            {
                var memoryStream = new MemoryStream();
                // The whole stream from its start, however many bytes each read returns.
                stream.Position = 0;
                await stream.CopyToAsync(memoryStream);
                return System.Convert.ToBase64String(memoryStream.ToArray());
            }
            return null;
        }

        /// <summary>
        /// Returns an empty string, not null, when the path is empty or the file does not exist.
        /// </summary>
        protected string ConvertImagePathToBase64(string imagePath)
        {
            string image = "";
            if (!string.IsNullOrEmpty(imagePath)
                        && File.Exists(imagePath))
            {
                image = Convert.ToBase64String(System.IO.File.ReadAllBytes(imagePath));
            }
            return image;
        }
        protected string ConvertImagePathToBase64Compress(string imagePath)
        {
            return "";
        }
        /// <summary>
        /// Decodes the text and saves it as a file. On UWP the save service stores it under a new
        /// GUID name, which is returned; elsewhere it is written to AppDataDirectory under the
        /// given name or the GUID, and the file name alone (not the full path) is returned. Invalid
        /// Base64 or a failed write is logged and gives null.
        /// </summary>
        protected async Task<string> ConvertBase64ToImage(string base64, string name = null)
        {
            try
            {
                var imageAsStream = new MemoryStream(Convert.FromBase64String(base64));
                if (imageAsStream != null)
                {
                    var imageName = Guid.NewGuid().ToString();
                    if (Device.RuntimePlatform == "UWP")
                        await _saveImageService.SaveMedia(imageAsStream, imageName, true, Enums.FileType.Image);
                    else
                    {
                        // Callers must combine the returned name with this same directory to find
                        // the file.
                        string documentsPath = FileSystem.AppDataDirectory;
                        var finalName = name != null ? name : imageName;
                        // Create truncates an existing file, so none of its old bytes stay.
                        using (var outputStream = System.IO.File.Create(Path.Combine(documentsPath, finalName)))
                        {
                            CopyStream(imageAsStream, outputStream);
                        }
                        return finalName;
                    }
                    return imageName;
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"");
            }

            return null;
        }

        /// <summary>
        /// Copies from the input's current position to its end in 8 KB chunks; a Read that returns
        /// 0 ends the loop. The stream from ConvertBase64ToImage starts at position 0.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            var buffer = new byte[8 * 1024];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
        }
        #endregion
        #region FakeHour
        /// <summary>
        /// Flips the "fakeHourEnabled" preference; it reads as false when unset, so the first call
        /// turns it on.
        /// </summary>
        private void EnableFakeHour()
        {
            if (!Preferences.Get("fakeHourEnabled", false))
                Preferences.Set("fakeHourEnabled", true);
            else
                Preferences.Set("fakeHourEnabled", false);
        }
        #endregion
        #region DialogsPopUps

        /// <summary>
        /// All three dialogs go through Application.Current.MainPage, which must be set when they
        /// are called.
        /// </summary>
        public async Task ShowDialog(string title, string message, string confirmButton)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, confirmButton);
        }

        /// <summary>
        /// True when the confirm button is chosen, false for the cancel button.
        /// </summary>
        public async Task<bool> ShowConfirmationDialog(string title, string message, string confirmButton, string cancelButton)
        {
            return await Application.Current.MainPage.DisplayAlert(title, message, confirmButton, cancelButton);
        }

        /// <summary>
        /// valuePredet is placed in the entry as its starting text.
        /// </summary>
        public async Task<string> ShowPromptDialog(string title, string question, string valuePredet = "")
        {
            return await Application.Current.MainPage.DisplayPromptAsync(title, question, initialValue: valuePredet);
        }

        /// <summary>
        /// On macOS the path comes from App.ResourcePath; on other platforms from the IBaseUrl
        /// service.
        /// </summary>
        public string GetResourceBaseUrl()
        {
            if (Device.RuntimePlatform == "macOS")
                return App.ResourcePath;
            else
                return _baseUrlService.Get();
        }
        #endregion
        #region Title Bar

        protected async Task MinimizeApp()
        {
            await _titleBarService.MinimizeApp();
        }

        /// <summary>
        /// Runs a new Bootstrapper on the same App object, passing restart to Run.
        /// </summary>
        protected void RefreshPage(bool restart = true)
        {
            Bootstrapper bootstrapper = new Bootstrapper(Bootstrapper.App);
            bootstrapper.Run(restart);
        }
        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. With preguntar true it
        /// asks first, using empty strings for any missing translation, and closes only when
        /// confirmed.
        /// </summary>
        protected async void CloseApp(bool preguntar = true)
        {
            bool ok = true;
            if (preguntar)
                ok = await ShowConfirmationDialog(T["AllAppCerrarApp"] ?? "", T["AllAppCerrarAppMsg"] ?? "", T["AllAppCerrar"] ?? "", T["AllAppCancelar"] ?? "");
            if (ok)
                _titleBarService.CloseApp();
        }

        #endregion
        #region Popup and Nav
        /// <summary>
        /// Navigation errors are logged here rather than thrown, while ClosePopup lets them
        /// propagate.
        /// </summary>
        private async Task NavigateBack()
        {
            try
            {
                await NavigationService.NavigateBackAsync();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "");
            }
        }
        private async Task ClosePopup()
        {
            await NavigationService.ClosePopupAsync();
        }
        #endregion
        #region Maesters Nav


        private async Task NavigateToConfiguration()
        {

        }

        private async Task NavigateToGeneralSettings()
        {
            await NavigationService.NavigateToAsync<GeneralSettingsViewModel>();
        }

        private async Task NavigateToHome()
        {
            await NavigationService.NavigateToAsync<HomeViewModel>();
        }
        #endregion

        #region OnAppearing/Dissapearing
        /// <summary>
        /// Overrides that do not call this base method never load CurrentUsuario.
        /// </summary>
        public virtual async Task OnNavigatedAsync(object parameter)
        {
            await InitMasterData();

        }

        public async Task InitMasterData()
        {
            await LoadCurrentUser();
        }
        /// <summary>
        /// Loads the user, then stores a LogError built from the "idDispositivo" preference
        /// (default empty) and "EntornoID" (default -1), with Principal fixed at 1, as JSON under
        /// "LogMasterData".
        /// </summary>
        public async Task SetAppLogMasterData()
        {
            try
            {
                await this.InitMasterData();
                var logMasterData = new LogError();
                
                logMasterData.IdDispositivoDorbenix = Preferences.Get("idDispositivo", string.Empty);
                logMasterData.Entorno = Preferences.Get("EntornoID", -1);
                logMasterData.Principal = 1;
                logMasterData.TipoDispositivo = Device.RuntimePlatform;

                Preferences.Set("LogMasterData", JsonConvert.SerializeObject(logMasterData));
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.BaseViewModel.SetAppLogMasterData");
            }
        }
        public virtual Task OnDissapering(object parameter)
        {
            // Unsubscribes from keyboard messages; OnAppearing subscribes again.
            this._canContinue = false;
            MessagingCenter.Unsubscribe<NordeZa.Services.KeyboardListener.IKeyboardListener, System.Tuple<string,bool>>(this, "KeyboardListener");
            return Task.CompletedTask;
        }
        /// <summary>
        /// Unsubscribing first keeps repeated OnAppearing calls from registering the handler more
        /// than once.
        /// </summary>
        public virtual Task OnAppearing(object parameter)
        {
            this._canContinue = true;
            MessagingCenter.Unsubscribe<NordeZa.Services.KeyboardListener.IKeyboardListener, System.Tuple<string,bool>>(this, "KeyboardListener");
            MessagingCenter.Subscribe(this, "KeyboardListener", _keyboardHandler);
            return Task.CompletedTask;
        }
        #endregion
        #region DB

        /// <summary>
        /// Takes the first user that is not disabled and is online; with none it assigns a
        /// placeholder named "UserNotFound", so CurrentUsuario is set after the call unless the
        /// query throws.
        /// </summary>
        protected async Task LoadCurrentUser()
        {
            var usuarios = await UsuariosRepository.Get<Usuario>(x => !x.Disabled && x.IsOnline);
            if (usuarios != null && usuarios.Any())
            {
                this.CurrentUsuario = usuarios.FirstOrDefault();
            }
            else
            {
                this.CurrentUsuario = new Usuario { Name = "UserNotFound", IsOnline =  true };
            }
        }

        /// <summary>
        /// Clears the report and slide tables inside a transaction on the main connection; users
        /// and background work records are kept. Child tables are cleared before their parent
        /// tables. On any error it rolls back, logs, and returns false.
        /// </summary>
        protected async Task<bool> CleanDatabase()
        {
            bool bResult = true;
            var db = App.Database.Database.GetConnection();
            db.BeginTransaction();
            try
            {
                await this.ReportDateRangeRepository.ClearTable();
                await this.ReportPermissionRepository.ClearTable();
                await this.ReportUserRepository.ClearTable();
                await this.ReportsRepository.ClearTable();
                await this.SlidesAttributesRepository.ClearTable();
                await this.SlidesMediaRepository.ClearTable();
                await this.SlidesRepository.ClearTable();
                db.Commit();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.CleanDatabase");
                db.Rollback();
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// Downloads the report list and rebuilds the report tables from it. If the server returns
        /// null or an empty list, the local tables are left as they are and the result is still
        /// true; otherwise they are cleared first and a failed clear aborts with a translated
        /// error, returning false.
        /// </summary>
        protected async Task<bool> LoadReports()
        {
            bool bResult = true;
        
            try
            {
                IsBusy = true;
                MsgStatus = T["Comunicacion_AccesoServidor"] + " " + T["MasterDefinition_Reports"].ToLower();
                List<Report> lstReporsSrv;
                var clienteID = Preferences.Get("EntornoID", 0);
                // The two client constants call the same listing method with a different second
                // argument; any other EntornoID value, including the default 0, uses the other
                // listing method.
                switch (clienteID)
                {
                    case Constants.kiEnumClienteZENLALIA:
                        lstReporsSrv = await ComunicationService.DorbenixAPI_ListReports(this.CurrentUsuario, "2");
                        break;
                    case Constants.kiEnumClienteALTAVEL:
                        lstReporsSrv = await ComunicationService.DorbenixAPI_ListReports(this.CurrentUsuario, "0");
                        break;
                    default:
                        lstReporsSrv = await ComunicationService.CyveTro_ListReports(this.CurrentUsuario);
                        break;
                }
                if (lstReporsSrv != null && lstReporsSrv.Any())
                {
                    if (await this.CleanDatabase() == false)
                        throw new Exception(T["ErrorMsg_CleanDatabase"]);
                    var itemIndex = 1;
                    var itemCount = lstReporsSrv.Count;
                    foreach (var item in lstReporsSrv)
                    {
                        // Example: with three reports the status reads "(1/3)", "(2/3)", "(3/3)".
                        MsgStatus = $"{T["SplashDatosReports"]} ({itemIndex}/{itemCount})";
                        item.IdUserReport = this.CurrentUsuario.IdUsuario;
                        if (item.ListPermissions != null && item.ListPermissions.Any())
                        {
                            foreach (var itemPermission in item.ListPermissions)
                            {
                                if (itemPermission.ListDateRanges != null && itemPermission.ListDateRanges.Any())
                                {
                                    // Date ranges for each permission are stored before the
                                    // permissions that hold them.
                                    await ReportDateRangeRepository.InsertAll(itemPermission.ListDateRanges);
                                }
                            }
                            await ReportPermissionRepository.InsertAll(item.ListPermissions);
                        }
                        if (item.UserReport != null)
                        {
                            // The user link gets its report id set here before it is stored.
                            item.UserReport.IdReport = item.IdReport;
                            await this.ReportUserRepository.Insert(item.UserReport);
                        }
                        itemIndex++;
                    }
                    // Reports are inserted in one batch after all their child rows.
                    await this.ReportsRepository.InsertAll(lstReporsSrv);
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.BaseViewModel.LoadReports", true);
                bResult = false;
            }
            finally
            {
                IsBusy = false;
                MsgStatus = "";
            }
            return bResult;
        }
        /// <summary>
        /// For each report, fetches its slides from the server, drops slides without media, and
        /// sorts their attributes and media into new rows to insert and rows already stored to
        /// update, keyed by id within the slide. After each report's writes the report is marked
        /// ElementsDownloaded; reports with no slides returned stay unmarked.
        /// </summary>
        protected async Task<bool> LoadSlides(List<Report> reportsList)
        {
            bool bResult = true;
            string rootPathVideos = this.GetLocalMediaPath();
            var listAttributes_Insert = new List<SlideAttribute>();
            var listAttributes_Update = new List<SlideAttribute>();
            var listMedia_Insert = new List<SlideMedia>();
            var listMedia_Update = new List<SlideMedia>();
            // Chooses the slide listing method in the switch below, same as in LoadReports.
            var clienteID = Preferences.Get("EntornoID", 0);
            try
            {
                IsBusy = true;
                
                if (reportsList != null && reportsList.Any())
                {
                    var reportIndex = 1;
                    foreach (var reportItem in reportsList)
                    {
                        MsgStatus = T["Comunicacion_AccesoServidor"] + " " + T["MasterDefinition_Slides"].ToLower();
                        List<Slide> listSlidesServer;
                        switch (clienteID)
                        {
                            case Constants.kiEnumClienteZENLALIA:
                                listSlidesServer = await ComunicationService.DorbenixAPI_SlidesInReport(this.CurrentUsuario, reportItem.IdReport);
                                break;
                            case Constants.kiEnumClienteALTAVEL:
                                listSlidesServer = await ComunicationService.DorbenixAPI_SlidesInReport(this.CurrentUsuario, reportItem.IdReport);
                                break;
                            default:
                                listSlidesServer = await ComunicationService.CyveTro_SlidesInReport(this.CurrentUsuario, reportItem.IdReport);
                                break;
                        }
                        if (listSlidesServer != null && listSlidesServer.Any())
                        {
                            // Example: slide A with two media and slide B with a null media list
                            // leave only A in the list.
                            listSlidesServer.RemoveAll(x => x.ListMedia == null || !x.ListMedia.Any());
                            var slideCount = listSlidesServer.Count;
                            var slideIndex = 1;
                            foreach (var item in listSlidesServer)
                            {
                                MsgStatus = $"{T["SplashDatosSlidesStatus"]} {slideIndex}/{slideCount}";
                                
                                var atributosLocal = await this.SlidesAttributesRepository.Get<SlideAttribute>(x => x.IdSlide == item.IdSlide);
                                List<SlideAttribute> modifiedAttributes = null;
                                if (atributosLocal != null && atributosLocal.Any())
                                {
                                    // Server attributes whose id is already stored for this slide
                                    // become updates and are then removed, so what remains in
                                    // ListAttributes is new.
                                    modifiedAttributes = item.ListAttributes?.FindAll(x => atributosLocal.Exists(y => y.IdAttribute == x.IdAttribute));
                                    item.ListAttributes?.RemoveAll(x => atributosLocal.Exists(y => y.IdAttribute == x.IdAttribute));
                                }
                                if (item.ListAttributes != null && item.ListAttributes.Any())
                                {
                                    // Only ids that appear exactly once among the remaining
                                    // attributes are inserted. Example: ids 5, 5, 7 insert only 7.
                                    listAttributes_Insert.AddRange(item.ListAttributes.GroupBy(i => i.IdAttribute).Where(g => g.Count() == 1).Select(w => w.First()));
                                }
                                
                                if (modifiedAttributes != null && modifiedAttributes.Any())
                                {
                                    listAttributes_Update.AddRange(modifiedAttributes);
                                }
                                var mediaLocal = await this.SlidesMediaRepository.Get<SlideMedia>(x => x.IdSlide == item.IdSlide);
                                List<SlideMedia> modifiedMedia = null;
                                if (mediaLocal != null && mediaLocal.Any())
                                {
                                    // ListMedia is not null here because slides without media were
                                    // removed above.
                                    modifiedMedia = item.ListMedia.FindAll(x => mediaLocal.Exists(y => y.IdMedia == x.IdMedia));
                                    item.ListMedia.RemoveAll(x => mediaLocal.Exists(y => y.IdMedia == x.IdMedia));
                                }
                                if (item.ListMedia != null && item.ListMedia.Any())
                                {
                                    //Comprobamos si ya los hemos descargado en local
                                    foreach (var itemMedia in item.ListMedia.Where(m => m.IsGenerated))
                                    {
                                        // Null when the name is empty or would resolve outside the
                                        // media folder.
                                        var videoFile = GetMediaFilePath(rootPathVideos, itemMedia.SrcName);
                                        if (videoFile != null && File.Exists(videoFile))
                                        {
                                            itemMedia.IsDownloaded = true;
                                            itemMedia.SrcLocal = videoFile;
                                        }
                                    }

                                    listMedia_Insert.AddRange(item.ListMedia);
                                }
                                if (modifiedMedia != null && modifiedMedia.Any())
                                {
                                    listMedia_Update.AddRange(modifiedMedia);
                                }
                                slideIndex++;
                            }
                            // The insert and update lists are emptied once written, so each report
                            // writes only its own items.
                            await this.SlidesRepository.InsertAll(listSlidesServer);
                            await this.SlidesMediaRepository.InsertAll(listMedia_Insert);
                            await this.SlidesMediaRepository.UpdateAll(listMedia_Update);
                            await this.SlidesAttributesRepository.InsertAll(listAttributes_Insert);
                            await this.SlidesAttributesRepository.UpdateAll(listAttributes_Update);
                            listMedia_Insert.Clear();
                            listMedia_Update.Clear();
                            listAttributes_Insert.Clear();
                            listAttributes_Update.Clear();
                            
                            reportItem.ElementsDownloaded = true;
                            await this.ReportsRepository.Update(reportItem);

                            reportIndex++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.LoadSlides");
                bResult = false;
            }
            finally
            {
                IsBusy = false;
                MsgStatus = "";
            }
            return bResult;
        }
        /// <summary>
        /// Media files live in a "media" folder under the ApplicationData special folder.
        /// </summary>
        private string GetLocalMediaPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "media");
        }
        /// <summary>
        /// Builds the full path of fileName under rootPath and returns null when it falls outside.
        /// The base gets exactly one trailing separator, so "/data/media2/x" does not pass for root
        /// "/data/media". Example: root "/data/media" with "a.mp4" gives "/data/media/a.mp4"; with
        /// "../b.mp4" it resolves to "/data/b.mp4" and returns null. The prefix test is ordinal and
        /// case-sensitive.
        /// </summary>
        private static string GetMediaFilePath(string rootPath, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;
            var basePath = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            return fullPath.StartsWith(basePath, StringComparison.Ordinal) ? fullPath : null;
        }
        /// <summary>
        /// Downloads each media file not yet on disk and records progress in a BackWork row, which
        /// is archived in the finally block once created. When offline, the translated error is
        /// logged and nothing is created. A failing item is logged and the loop goes on to the next
        /// one.
        /// </summary>
        public async Task DownloadMediaItems(List<Slide> elementsDownload, HomeColeccionesViewModel origen)
        {
            BackWork DownloadTask = null;
            try
            {
                if (!this.ComunicationService.IsOnline(false))
                {
                    throw new Exception(this.T["AllAppOffline"]);
                }
                string rootPathVideos = this.GetLocalMediaPath();
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(rootPathVideos);
                if (elementsDownload != null && elementsDownload.Any())
                {
                    // Counts every media item, including ones already downloaded or without a URL.
                    // Example: slides with 3 and 2 media, one already downloaded, give 5 total,
                    // and 4 of them pass through the pending counter.
                    var totalElements = elementsDownload.Sum(e => e.ListMedia?.Count() ?? 0);
                    DownloadTask = new BackWork
                    {
                        Descripcion = $"{DateTime.Now.ToString("yyyyMMdd-HHmm")} - {Guid.NewGuid().ToString()}",
                        FechaInicio = DateTime.Now,
                        ElementosTotales = totalElements,
                        ElementosPendientes = totalElements,
                        ElementosProcesados = 0,
                        ElementosError = 0,
                        IdUsuario = this.CurrentUsuario.IdUsuario
                    };
                    await BackWorkRepository.Insert(DownloadTask);
                    await this.ShowDialog(this.T["AllAppDownload_Titulo"], this.T["AllAppDownload_Inicio"], this.T["AllAppAceptar"]);
                    foreach (var elemento in elementsDownload)
                    {
                        if (elemento.ListMedia != null && elemento.ListMedia.Any())
                        {
                            foreach (var itemMedia in elemento.ListMedia)
                            {
                                if (!itemMedia.IsDownloaded && !string.IsNullOrEmpty(itemMedia.SrcUrl))
                                {
                                    try
                                    {
                                        var videoFile = GetMediaFilePath(rootPathVideos, itemMedia.SrcName);
                                        // The task description is passed along with the URL and
                                        // target path; on success the media row is updated with
                                        // its local path.
                                        if (videoFile != null && await this.ComunicationService.DownloadFileAsync(itemMedia.SrcUrl, videoFile, DownloadTask.Descripcion))
                                        {
                                            itemMedia.SrcLocal = videoFile;
                                            itemMedia.IsDownloaded = true;
                                            await this.SlidesMediaRepository.Update(itemMedia);
                                            DownloadTask.ElementosProcesados++;
                                        }
                                        else
                                        {
                                            DownloadTask.ElementosError++;
                                        }
                                        // Pending is lowered for both success and failure; an
                                        // exception inside this try skips both counters.
                                        DownloadTask.ElementosPendientes--;
                                        await BackWorkRepository.Update(DownloadTask);
                                    }
                                    catch (Exception ex)
                                    {
                                        AuxTools.ErrMsgNotify(ex, "NordeZa.BaseViewModel.DownloadMediaItems", true);
                                    }
                                }
                            }
                        }
                    }
                    await this.ShowDialog(this.T["AllAppDownload_Titulo"], this.T["AllAppDownload_Fin"], this.T["AllAppAceptar"]);
                    if (origen != null)
                    {
                        // Lets the calling collection view model refresh after the download.
                        await origen.ElementosDescargados();
                    }
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.DownloadMediaItems", true);
            }
            finally
            {
                if (DownloadTask != null)
                    await BackWorkRepository.Archivar(DownloadTask);
            }
        }
        /// <summary>
        /// Returns the .mp4 files at the top level of the folder (the media folder when no path is
        /// given), or null when the folder is missing or listing fails.
        /// </summary>
        protected string[] GetMediaLocal(string localPath = "")
        {
            string[] lstVideos = null;
            if (string.IsNullOrEmpty(localPath))
            {
                localPath = this.GetLocalMediaPath();
            }
            try
            {
                if (Directory.Exists(localPath))
                {
                    lstVideos = Directory.GetFiles(localPath, "*.mp4");
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, $"NordeZa.BaseViewModel.GetMediaLocal");
                lstVideos = null;
            }
            return lstVideos;
        }
        /// <summary>
        /// Deletes the local .mp4 files, then marks every media row as not downloaded with an empty
        /// SrcLocal. When no file is found the rows are left as they are; a failing delete stops
        /// the loop and skips the row reset.
        /// </summary>
        protected async Task<bool> DeleteLocalMediaItems()
        {
            bool bResult = true;
            try
            {
                IsBusy = true;
                MsgStatus = T["SettingsDeleteLocalMedia_Inicio"];
                var lstVideos = this.GetMediaLocal();
                if (lstVideos != null && lstVideos.Any())
                {
                    var itemIndex = 1;
                    var itemCount = lstVideos.Count();
                    foreach (var videoFile in lstVideos)
                    {
                        MsgStatus = $"{T["SettingsDeleteLocalMedia_Proceso"]} {itemIndex}/{itemCount}";
                        File.Delete(videoFile);
                        itemIndex++;
                    }
                    var MediaDb = await this.SlidesMediaRepository.Get();
                    MediaDb.ForEach(x =>
                    {
                        x.IsDownloaded = false;
                        x.SrcLocal = "";
                    });
                    await this.SlidesMediaRepository.UpdateAll(MediaDb);
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.BaseViewModel.DeleteLocalMediaItems", true);
                bResult = false;
            }
            finally
            {
                IsBusy = false;
                MsgStatus = "";
            }
            return bResult;
        }
        #endregion
        #region MediaPicker
        /// <summary>
        /// Only this picker can turn off the size limit; the video and PDF pickers use the default.
        /// </summary>
        protected async Task<FileResult> DoPickImage(bool SizeRestricted = true)
        {
            var pickOptions = new PickOptions
            {
                PickerTitle = "Please select an image",
                FileTypes = FilePickerFileType.Images,
            };

            return await PickAndShow(pickOptions, SizeRestricted);
        }

        protected async Task<FileResult> DoPickVideo()
        {
            var pickOptions = new PickOptions
            {
                PickerTitle = "Please select an video",
                FileTypes = FilePickerFileType.Videos,
            };

            return await PickAndShow(pickOptions);
        }

        protected async Task<FileResult> DoPickPdf()
        {
            var pickOptions = new PickOptions
            {
                PickerTitle = "Please select an PDF",
                FileTypes = FilePickerFileType.Pdf,
            };

            return await PickAndShow(pickOptions);
        }

        /// <summary>
        /// Returns the picked file, or null when the pick is cancelled, too large or fails. Sizes
        /// are in KB. Files ending in .jpg, .jpeg, .png or .gif (any case) are limited to 55 KB
        /// when sizeRestricted and have their stream kept in CurrentStream. On UWP with an X86
        /// architecture, any file over 500000 KB is refused. Example: a 60 KB png is refused with
        /// sizeRestricted, accepted without it.
        /// </summary>
        private async Task<FileResult> PickAndShow(PickOptions options, bool sizeRestricted = true)
        {
            try
            {
                var result = await FilePicker.PickAsync(options);
                if (result != null)
                {
                    var size = await GetStreamSizeAsync(result);
                    int maxImageSizeKb = 55;
                    // The extension test uses the file name, whichever picker type was used.
                    if ((result.FileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                        result.FileName.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                        result.FileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                        result.FileName.EndsWith(".gif", StringComparison.OrdinalIgnoreCase)))
                    {
                        if (sizeRestricted && size > maxImageSizeKb)
                        {
                            await this.ShowDialog(this.T["AllAppError"] ?? "", $"{this.T["AllAppErrorImagenPesoMsg"]} {maxImageSizeKb} KB", this.T["AllAppAceptar"] ?? "");
                            return null;
                        }
                        this.CurrentStream = await result.OpenReadAsync();
                    }
                    if (Device.RuntimePlatform == "UWP")
                    {
                        if (_deviceService.GetArchitecture() == "X86")
                        {
                            if (size > 500000)
                            {
                                await this.ShowDialog(this.T["AllAppError"] ?? "", this.T["AllAppErrorVideoX86"] ?? "", this.T["AllAppAceptar"] ?? "");
                                return null;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "");
            }
            return null;
        }
        /// <summary>
        /// Opens a separate stream only to read its Length and converts it to KB, e.g. 56320 bytes
        /// gives 55.0. Any exception gives 0, which passes both size checks.
        /// </summary>
        private async Task<double> GetStreamSizeAsync(FileResult result)
        {
            try
            {
                using (var stream = await result.OpenReadAsync())
                {
                    return stream.Length / 1024d;
                }
            }
            catch
            {
                return 0D;
            }
        }
        #endregion
        /// <summary>
        /// Stores the EntornoID and, for 0, 1 and 2, the admin, sports and media names and the
        /// description of that environment. Any other value stores only EntornoID and leaves the
        /// earlier names in place.
        /// </summary>
        public void AsignarEndPoints(int entorno = 0)
        {
            Preferences.Set("EntornoID", entorno);
            switch (entorno)
            {
                case 0:  //Desarrollo
                    Preferences.Set("EntornoAdmin", "amdevel");
                    Preferences.Set("EntornoSports", "smdevel");
                    Preferences.Set("EntornoMedia", "mmdevel");
                    Preferences.Set("DescripcionEntorno", "Entorno DEVEL");
                    break;
                case 1: //Test
                    Preferences.Set("EntornoAdmin", "amdevel");
                    Preferences.Set("EntornoSports", "smtest");
                    Preferences.Set("EntornoMedia", "mmtest");
                    Preferences.Set("DescripcionEntorno", "Entorno TEST");
                    break;
                case 2: //Produccion
                    Preferences.Set("EntornoAdmin", "amprod");
                    Preferences.Set("EntornoSports", "sports");
                    Preferences.Set("EntornoMedia", "med");
                    Preferences.Set("DescripcionEntorno", "");
                    break;
            }
        }
        
        /// <summary>
        /// Deep comparison that returns null when the two objects match, otherwise a text naming
        /// the first difference found and its path. Primitives and strings use Equals; arrays and
        /// other enumerables are compared element by element; other types compare every public and
        /// non-public instance property, then field. Example: int arrays {1,2} and {1,3} give
        /// "Int32[]: '2' != '3' (Index 1)".
        /// </summary>
        public static string Compare(object obj1, object obj2, string path = "")
        {
            // prepend is taken before path defaults to the type name, so top-level messages have
            // no prefix: Compare(1, 2) gives "'1' != '2'".
            var prepend = string.IsNullOrEmpty(path) ? "" : path + ": ";
            if (obj1 == null && obj2 != null)
                return prepend + "null != not null";
            if (obj2 == null && obj1 != null)
                return prepend + "not null != null";
            if (obj1 == null && obj2 == null)
                return null;
            // The type-mismatch text carries no path.
            if (!obj1.GetType().Equals(obj2.GetType()))
                return "different types: " + obj1.GetType()?.ToString() + " and " + obj2.GetType()?.ToString();
            var type = obj1.GetType();

            if (path == "")
                path = type.Name;

            //Primitive type or string
            if (type.IsPrimitive || typeof(string).Equals(type))
            {
                if (!obj1.Equals(obj2))
                    return prepend + "'" + obj1 + "' != '" + obj2 + "'";
                return null;
            }
            //Array
            if (type.IsArray)
            {
                var first = obj1 as Array;
                var second = obj2 as Array;
                if (first.Length != second.Length)
                    return prepend + "array size differs (" + first.Length + " vs " + second.Length + ")";
                var enOne = first.GetEnumerator();
                var index = 0;
                while (enOne.MoveNext())
                {
                    String res = Compare(enOne.Current, second.GetValue(index), path);
                    if (res != null)
                        return res + " (Index " + index + ")";
                    ++index;
                }
            }
            //Generic Enumerable
            else if (typeof(IEnumerable).IsAssignableFrom(type))
            {
                var first = obj1 as IEnumerable;
                var second = obj2 as IEnumerable;

                var enOne = first.GetEnumerator();
                var enTwo = second.GetEnumerator();
                var index = 0;
                while (enOne.MoveNext())
                {
                    if (!enTwo.MoveNext())
                        return path + ": enumerable size differs";
                    String res = Compare(enOne.Current, enTwo.Current, path);
                    if (res != null)
                        return res + " (Index " + index + ")";
                    ++index;
                }
                if (enTwo.MoveNext())
                    return path + ": enumerable size differs";
            }
            //Composite
            else
            {
                // Each property path is the parent path plus "." plus the member name, e.g.
                // "Foo.X".
                var properties = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                foreach (var property in properties)
                {
                    try
                    {
                        object valOne = property.GetValue(obj1);
                        object valTwo = property.GetValue(obj2);
                        // Same recursion stop as for fields: a member name repeated at the tail of
                        // the path is skipped.
                        if (path.EndsWith("." + property.Name))
                        {
                            continue;
                        }
                        var Fullpath = ((path.Length == 0) ? "" : path + ".") + property.Name;
                        var difference = Compare(valOne, valTwo, Fullpath);
                        if (difference != null)
                            return difference;
                    }
                    catch (System.Reflection.TargetParameterCountException)
                    {
                    }
                }
                foreach (var field in type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                {
                    object valOne = field.GetValue(obj1);
                    object valTwo = field.GetValue(obj2);
                    // Stops descending when the path already ends in this member's name. This cuts
                    // off self-referencing chains such as Parent.Parent that would otherwise
                    // recurse without end; the later members are still compared.
                    if (path.EndsWith("." + field.Name))
                    {
                        continue;
                    }
                    var Fullpath = ((path.Length == 0) ? "" : path + ".") + field.Name;
                    var difference = Compare(valOne, valTwo, Fullpath);
                    if (difference != null)
                        return difference;
                }
            }
            return null;
        }

        #region Properties
        /// <summary>
        /// Raised by RaiseOnPropertyChanged for every setter above.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed.
        /// </summary>
        protected virtual void RaiseOnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises one event per name, in the order given.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                RaiseOnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Takes a lambda such as () =&gt; IsBusy and raises its member name; a body that is not a
        /// member access fails the cast and throws.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaiseOnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
        #endregion

        /// <summary>
        /// The fixed value is treated as local time when converted to UTC; the format is applied
        /// without an explicit culture, so the "/" and ":" separators follow the current culture.
        /// </summary>
        static BaseViewModel()
        {
            _initDefaultDate = new DateTime(2000, 1, 1, 1, 1, 1).ToUniversalTime().ToString("dd/MM/yyyy HH:mm:ss");
        }

    }
}
