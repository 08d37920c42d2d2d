/*
 * Navigation contract keyed by view-model type: push pages, modals and popups, refresh, close, go
 * back or go to root. Most calls accept an optional args object.
 */
using NordeZa.Base;
using System.Threading.Tasks;

namespace NordeZa.Services.Navigation
{
    public interface INavigationService
    {
        Task NavigateToAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase;
        Task ClosePageAsync(object args = null);
        Task RefreshPageAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase;
        /// <summary>
        /// Unlike the other push methods, PushModalAsync takes no args parameter.
        /// </summary>
        Task PushModalAsync<TViewModel> () where TViewModel : class, IViewModelBase;
        Task NavigateBackAsync(object args = null);
        Task NavigateToRootAsync();
        Task PushPopupAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase;
        Task ClosePopupAsync();
        Task CloseAllPopupAsync(object args = null);
    }
}
