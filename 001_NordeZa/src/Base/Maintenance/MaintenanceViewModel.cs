/*
 * Forwards the navigation, translation and communication services to BaseViewModel and adds no
 * behaviour of its own, since navigation to it does nothing.
 */
namespace NordeZa.Base.Maintenance
{
    using System;
    using System.Threading.Tasks;
    using NordeZa.Services.Navigation;
    using NordeZa.Services.Translation;
    using NordeZa.Services.Comunication;

    public class MaintenanceViewModel : BaseViewModel
    {
        public MaintenanceViewModel(
            INavigationService navigationService,
            ITranslationService translationService,
            iComunicationService comunicationService)
            : base(
                  navigationService: navigationService,
                  translationService: translationService,
                  comunicationService: comunicationService)
        {
        }

        public async override Task OnNavigatedAsync(object parameter)
        {
            // Awaiting an already completed task makes the override finish synchronously, and the
            // navigation parameter is ignored.
            await Task.CompletedTask;
        }
    }
}
