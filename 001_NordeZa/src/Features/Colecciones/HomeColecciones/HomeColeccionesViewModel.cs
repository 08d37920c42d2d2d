/*
 * Backs a page that lists the slides of one report, filters them by title and lets the user play,
 * select and download their media. OnNavigatedAsync receives a Report or a Slide, sets
 * CurrentReport and builds the bottom row of section buttons. OnAppearing then loads the slides
 * once per list. It fetches them first when the report is marked as not downloaded, then reads
 * them and their media from local repositories into ElementosOrigin. FilterListView derives
 * Elementos from ElementosOrigin and enables the download button, so it relies on
 * SeccionesFirstRow having been built by LoadSecciones. Section taps dispatch through
 * SelectSection to download, playback or navigation home.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NordeZa.Models.InternalModels;
using System.Collections.ObjectModel;
using Models = NordeZa.Models;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.UI.Views;
using System.Windows.Input;
using Xamarin.Forms;
using NordeZa.Base;
using NordeZa.Features.Home;
using NordeZa.Utils;
using NordeZa.Features.Colecciones.HomeColecciones.ElementsPlayer;
using NordeZa.Models.ReportSlides;
using NordeZa.Models.Reports;
using Microsoft.AppCenter.Crashes;

namespace NordeZa.Features.Colecciones.HomeColecciones
{
    public class HomeColeccionesViewModel : BaseViewModel
    {
        #region MEMBERS
        HomeColeccionesPage _pgModulo;
        /// <summary>
        /// Full list of slides loaded for the report; Elementos is always rebuilt from it by
        /// FilterListView.
        /// </summary>
        ObservableCollection<Slide> _elementosOrigin;
        ObservableCollection<Slide> _elementos;
        Report _currentReport;
        Slide _selectedElemento;
        /// <summary>
        /// Starts empty so every slide passes the filter until the user types, since any title
        /// contains the empty string.
        /// </summary>
        string _filterListViewText = "";
        bool _seleccionarTodo;
        /// <summary>
        /// Cache for ModoVistaItems; the getter overwrites it on every read.
        /// </summary>
        int _modoVistaItems;
        ObservableCollection<Seccion> _seccionesFirstRow;
        #endregion

        #region CONSTRUCTOR
        public HomeColeccionesViewModel
        (NordeZa.Services.Navigation.INavigationService navigationService,
        NordeZa.Services.Translation.ITranslationService translationService,
        NordeZa.Services.Comunication.iComunicationService comunicationService)
        : base(navigationService, translationService, comunicationService)
        {
        }
        #endregion

        #region EVENTOS
        /// <summary>
        /// Commands are created anew on each read; setters that raise FilterListViewCommand make
        /// bindings fetch a fresh instance.
        /// </summary>
        public ICommand FilterListViewCommand => new Command(() => FilterListView());
        public ICommand SeleccionarTodoCommand => new Command<bool>((isChecked) => CambiarSeleccion(isChecked));
        public ICommand PlayElementMediaCommand => new Command<Slide>(async (slideSel) => await NavigateToVideo(slideSel));
        public ICommand ViewDetailsCommand => new Command<Slide>(async (slideSel) => await NavigateToElementsInfo(slideSel));
        #endregion

        #region PROPERTIES
        public HomeColeccionesPage pgModulo { get => _pgModulo; set { if (Equals(_pgModulo, value)) { return; } _pgModulo = value; OnPropertyChanged(nameof(FilterListViewCommand), nameof(pgModulo)); } }
        /// <summary>
        /// Reassigning the list also raises ItemsCount, so the counter updates; changes inside the
        /// collection raise nothing here.
        /// </summary>
        public ObservableCollection<Slide> ElementosOrigin { get => _elementosOrigin; set { if (Equals(_elementosOrigin, value)) { return; } _elementosOrigin = value; OnPropertyChanged(nameof(FilterListViewCommand), nameof(ItemsCount), nameof(ElementosOrigin)); RaiseOnPropertyChanged(); } }
        /// <summary>
        /// Also raises hayElementos and ItemsCount, which are computed from this list and have no
        /// setters of their own.
        /// </summary>
        public ObservableCollection<Slide> Elementos { get => _elementos; set { if (Equals(_elementos, value)) { return; } _elementos = value; OnPropertyChanged(nameof(FilterListViewCommand), nameof(SeleccionarTodoCommand), nameof(hayElementos), nameof(ItemsCount), nameof(Elementos)); RaiseOnPropertyChanged(); } }
        public Report CurrentReport { get => _currentReport; set { if (Equals(_currentReport, value)) { return; } _currentReport = value; OnPropertyChanged(nameof(CurrentReport)); RaiseOnPropertyChanged(); } }
        public bool hayElementos { get { var hayElementos = false; if (Elementos != null) { hayElementos = Elementos.Any(); } return hayElementos; } }
        public Slide SelectedElemento { get => _selectedElemento; set { if (Equals(_selectedElemento, value)) { return; } _selectedElemento = value; OnPropertyChanged(nameof(SelectedElemento)); } }
        /// <summary>
        /// Every accepted change reapplies the filter at once, so the list follows the text as it
        /// is typed.
        /// </summary>
        public string FilterListViewText { get => _filterListViewText; set { if (string.Equals(_filterListViewText, value)) { return; } _filterListViewText = value; OnPropertyChanged(nameof(FilterListViewCommand), nameof(FilterListViewText)); FilterListView(); } }
        /// <summary>
        /// Shown as visible over total, e.g. 3 of 10 slides matching gives "3/10"; stays "-/-"
        /// until both lists exist.
        /// </summary>
        public string ItemsCount { 
            get {
                string itemsCount = "-/-";
                if (Elementos != null && ElementosOrigin != null)
                {
                    itemsCount = $"{Elementos.Count}/{ElementosOrigin.Count}";
                }
                return itemsCount;
            } 
        }
        public bool SeleccionarTodo
        {
            get => _seleccionarTodo;
            set
            {
                if (_seleccionarTodo == value)
                    return;
                _seleccionarTodo = value;
                OnPropertyChanged(nameof(SeleccionarTodo));
                RaiseOnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to list mode and takes the current user's preference when there is one; since
        /// it has no setter, OnNavigatedAsync raises it explicitly to refresh the binding.
        /// </summary>
        public int ModoVistaItems { 
            get {
                _modoVistaItems = (int)Enums.ViewItemsMode.Lista;
                if (CurrentUsuario != null)
                    _modoVistaItems = (int)CurrentUsuario.ModoVistaItems;
                return _modoVistaItems;
            } 
        }
        #endregion

        #region OVERRIDES
        /// <summary>
        /// Loads only when a report is known and the list has not been built yet, so a page that
        /// reappears with Elementos already set keeps its current list.
        /// </summary>
        public override async Task OnAppearing(object parameter)
        {
            await base.OnAppearing(parameter);
            try
            {
                IsBusy = true;
                if (CurrentReport != null && Elementos == null)
                {
                    // The report is passed to LoadSlides wrapped in a one-item list, only while
                    // its ElementsDownloaded flag is false.
                    if (!CurrentReport.ElementsDownloaded)
                        await LoadSlides(new List<Report>() { CurrentReport });
                    await LoadElementos_Local(CurrentReport.IdReport);
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.OnAppearing", false);
            }
            finally
            {
                // Cleared in finally so the busy indicator stops even when loading fails.
                IsBusy = false;
            }
        }

        public async Task NavigateToHome()
        {
            await NavigationService.NavigateToAsync<HomeViewModel>();
        }

        /// <summary>
        /// A Report parameter is used directly; for a Slide, its report is looked up by IdReport
        /// and the slide becomes the selection. Other parameter types leave CurrentReport
        /// unchanged.
        /// </summary>
        public override async Task OnNavigatedAsync(object parameter)
        {
            try
            {
                await base.OnNavigatedAsync(parameter);
                RaiseOnPropertyChanged(nameof(ModoVistaItems));
                // Recibo el Report/Posición sobre la que se ha pulsado             
                if (parameter != null)
                {
                    if (parameter is Report)
                    {
                        CurrentReport = parameter as Report;
                    }
                    else if (parameter is Slide)
                    {
                        var slideSel = parameter as Slide;
                        // Obtenemos el report correspondiente:
                        CurrentReport = await ReportsRepository.Get(x => x.IdReport == slideSel.IdReport);
                        SelectedElemento = slideSel;
                    }                       
                }
                // Runs on every navigation, replacing the section row with fresh buttons whose
                // download entry starts enabled.
                LoadSecciones();
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.OnNavigatedAsync", true);
            }
        }
        #endregion
        #region METHODS

        /// <summary>
        /// An empty idReport falls back to the current report's id.
        /// </summary>
        public async Task LoadElementos_Local(string idReport = "")
        {
            try
            {
                if (string.IsNullOrEmpty(idReport))
                    idReport = CurrentReport?.IdReport;

                //Eliminamos la lista de elementos antes de refrescar la listview
                Elementos = null;
   
                // Obtenemos las diferentes diapositivas
                var slidesList = await SlidesRepository.Get<Models.ReportSlides.Slide>(x => x.IdReport == idReport);

                // With no slides found, ElementosOrigin keeps its previous value and Elementos
                // stays null after being cleared above.
                if (slidesList != null && slidesList.Any())
                {

                    // One repository query per slide fills its ListMedia, which playback and the
                    // download count read later.
                    foreach (var slide in slidesList)
                    {
                        // De cada diapositiva (slide) recuperamos el objeto SlideMedia:
                        slide.ListMedia = await SlidesMediaRepository.Get<SlideMedia>(x => x.IdSlide == slide.IdSlide);
                    }

                    // Asignar directamente la lista:
                    ElementosOrigin = new ObservableCollection<Models.ReportSlides.Slide>(slidesList);
                    // Writing the field skips the setter, which would run the filter a second
                    // time; the bound text is not notified of the reset.
                    _filterListViewText = "";
                    // Builds Elementos from the new list with the now empty filter, so every
                    // loaded slide is shown.
                    FilterListView();
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.LoadElementos_Local", true);
            }

        }

        /// <summary>
        /// Case-insensitive title match done by upper-casing both sides, e.g. filter "intro" keeps
        /// a slide titled "Introducción". The page is refreshed in finally, even when an error is
        /// reported.
        /// </summary>
        void FilterListView()
        {
            try
            {
                if (ElementosOrigin != null && ElementosOrigin.Any())
                {
                    Elementos = new ObservableCollection<Models.ReportSlides.Slide>(ElementosOrigin
                                                .Where(x => x.Title.ToUpper().Contains(FilterListViewText.ToUpper()))
                                                );
                }
               
                // Deshabilitamos la opcion de descargar medias si no hay elementos
                SeccionesFirstRow.FirstOrDefault(x => x.idSeccion == (int)seccionesId.Descargar).Enabled = Elementos.Any();

            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.FilterListView", false);
            }
            finally { pgModulo?.RefrescarPagina(); }
        }

        /// <summary>
        /// Only slides whose media is generated are toggled; the others keep their current
        /// IsSelected value.
        /// </summary>
        void CambiarSeleccion(bool isChecked)
        {
                // Coger un booleano que informe si la diapo esta generada o no                
                Elementos?.Where(e => e.MediaGenerated).ForEach(x => x.IsSelected = isChecked);
        }

        #endregion


        #region Eventos Events
        /// <summary>
        /// Waits half a second, then reloads the current report's slides and their media from local
        /// storage.
        /// </summary>
        public async Task ElementosDescargados()
        {
            await Task.Delay(500);
            await LoadElementos_Local(CurrentReport.IdReport);
        }


        /// <summary>
        /// Comenzar descarga en cola de los elementos seleccionados.
        /// </summary>
        async Task DescargarMediaSelected()
        {
            try
            {
                // Only selected slides with generated media count, matching what CambiarSeleccion
                // toggles.
                var elementosSeleccionados = Elementos.Where(x => x.IsSelected && x.MediaGenerated);
                if (elementosSeleccionados != null && elementosSeleccionados.Any())
                {
                    // The confirmation reports media items, not slides: two selected slides with 3
                    // and 2 media give 5.
                    var cantidad = elementosSeleccionados.Sum(e => e.ListMedia.Count());
                    var decision = await ShowConfirmationDialog("Descarga de videos", $"Se descargaran {cantidad} elementos. ¿Desea continuar?", T["AllAppAceptar"], T["AllAppCancelar"]);          
                    if (decision)
                    {                       
                        // The lazy query is materialised into a list before being handed over
                        // together with this view model; the call is not awaited.
                        DownloadMediaItems(elementosSeleccionados.ToList(), this);
                    }
                }               
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.DescargarMediaSelected", false);
            }
        }

        #endregion

        #region Parte  inferior

        /// <summary>
        /// Values stored in Seccion.idSeccion and matched again in SelectSection.
        /// </summary>
        enum seccionesId {
            Reproducir = 1,
            Detalles = 2,
            Volver = 3,
            Descargar = 4
        }

        public ICommand SelectSectionCommand => new Command<Seccion>(async (seccion) => await SelectSection(seccion));
        public ObservableCollection<Seccion> SeccionesFirstRow { get => _seccionesFirstRow; set { if (Equals(_seccionesFirstRow, value)) { return; } _seccionesFirstRow = value; OnPropertyChanged(nameof(FilterListViewCommand), nameof(SeccionesFirstRow)); RaiseOnPropertyChanged(); } }

        /// <summary>
        /// Builds the bottom row: download first, a disabled and fully transparent information
        /// button, and back to home last, ordered by Orden.
        /// </summary>
        void LoadSecciones()
        {
            var secciones = new ObservableCollection<Seccion>()
            {
                new Seccion()
                {
                    idSeccion = (int)seccionesId.Descargar,
                    Name = T["ElementosDescargarVideos"],
                    Image = "ico_downloads_blanco.svg",
                    Orden = 0,
                    Enabled = true,
                    Opacity = 1,
                },
                new Seccion()
                {
                    idSeccion = (int)seccionesId.Detalles,
                    Name = T["AllAppInformacion"],
                    Image = "ico_tutoriales_activo_blanco.svg",
                    Orden = 1,
                    Enabled = false,
                    Opacity = 0,
                },
                new Seccion()
                {
                    idSeccion = (int)seccionesId.Volver,
                    Name = T["HomePageUsuario"],
                    Image = "ico_volverAtras_inactivo.svg",
                    Orden = 10
                }
        };
            SeccionesFirstRow = new ObservableCollection<Seccion>(secciones.OrderBy(x => x.Orden));
        }

        /// <summary>
        /// Ids with no case, such as the information section, do nothing.
        /// </summary>
        async Task SelectSection(Seccion seccion)
        {
            switch (seccion.idSeccion)
            {               
                case (int)seccionesId.Reproducir:
                    await NavigateToVideo(null);
                    break;
                case (int)seccionesId.Descargar:
                    await DescargarMediaSelected();
                    break;
                case (int)seccionesId.Volver:
                    await NavigateToHome();
                    break;
            }           
        }


        /// <summary>
        /// A null slide does nothing. A slide is played only if it has media and MediaGenerated is
        /// set; otherwise a dialog explains it has no media.
        /// </summary>
        async Task NavigateToVideo(Slide slideSel)
        {

            try
            {
                if (slideSel != null)
                {
                    // Almacenamos la slide sobre la que se ha pulsado.
                    SelectedElemento = slideSel;
                    if (SelectedElemento.ListMedia != null && SelectedElemento.ListMedia.Any() && SelectedElemento.MediaGenerated)
                    {
                        // Al reproducir, comprobar si hay videos descargados que reproducir.
                        if (!SelectedElemento.ListMedia.Where(m => m.IsDownloaded).Any() & !ComunicationService.IsOnline(false))
                        {
                            throw new Exception(T["AllAppOffline"] + " " + T["AllAppY"] + " " + T["ElementosModoOffline"].ToLower());
                        }
                        await NavigationService.NavigateToAsync<ElementsPlayerViewModel>(SelectedElemento);
                    }
                    else
                    {
                        await ShowDialog("Media player", T["HomeColecciones_DiapoSinMedia"], T["AllAppAceptar"]);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrMsgNotify("NordeZa.HomeColeccionesViewModel.NavigateToVideo", true);
            }
        }

        /// <summary>
        /// Only records the tapped slide as the selection.
        /// </summary>
        async Task NavigateToElementsInfo(Slide slideSel)
        {
            SelectedElemento = slideSel;
        }


        #endregion
    }
}
