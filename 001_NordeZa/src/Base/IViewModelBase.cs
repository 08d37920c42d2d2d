/*
 * View-model contract that combines property-change notification with async hooks for navigation,
 * appearing and disappearing.
 */
using System.ComponentModel;
using System.Threading.Tasks;

namespace NordeZa.Base
{
    public interface IViewModelBase: INotifyPropertyChanged
    {
        Task OnNavigatedAsync(object parameter);
        Task OnDissapering(object parameter = null);
        Task OnAppearing(object parameter = null);
    }
}
