/*
 * Wraps Xamarin.Forms page navigation and Rg.Plugins.Popup popups around view-model types. Pages
 * are resolved through the view factory, and their view model receives the navigation args through
 * OnNavigatedAsync before the page is shown. Open popups are closed before a push. One semaphore
 * serializes push, pop, refresh, back and popup-push, while modal push, root pop and popup closing
 * bypass it. Exceptions in the locked operations go to AuxTools.ErrMsgNotify instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NordeZa.Base;
using NordeZa.Bootstrapping.ViewFactory;
using NordeZa.Utils;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace NordeZa.Services.Navigation
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Resolved on the first use of Navigation rather than at construction.
        /// </summary>
        private readonly Lazy<INavigation> _navigation;
        private readonly IViewFactory _viewFactory;

        INavigation Navigation => _navigation.Value;

        /// <summary>
        /// With an initial count of 1, at most one locked operation runs at a time. The semaphore
        /// is not reentrant, so a locked method must not await another locked method.
        /// </summary>
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1);

        public NavigationService(
            Lazy<INavigation> navigation,
            IViewFactory viewFactory)
        {
            _navigation = navigation;
            _viewFactory = viewFactory;
        }

        public async Task NavigateToAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase
        {
            try
            {
                await _lock.WaitAsync();
                var page = _viewFactory.Resolve<TViewModel>();
                // The view model gets args before the page is pushed, and also when the push below
                // is skipped.
                if (page.BindingContext is IViewModelBase viewModelBase)
                    await viewModelBase.OnNavigatedAsync(args);
                // Skips the push when the top page already has the same type, so navigating to the
                // current screen does not stack a duplicate.
                if (Navigation.NavigationStack.Last().GetType() != page.GetType())
                {
                    if (PopupNavigation.Instance.PopupStack.Any())
                        await CloseAllPopupAsync();
                    await Navigation.PushAsync(page, false);
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.NavigationService.NavigateToAsync", false, true, null);
            }
            finally
            {
                _lock.Release();
            }
        }

        public async Task ClosePageAsync(object args = null)
        {
            try
            {
                await _lock.WaitAsync();
                // Pops without calling OnDissapering or notifying the page below, unlike
                // NavigateBackAsync, and args is not used.
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.NavigationService.NavigateToAsync", false, true, null);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Same steps as NavigateToAsync but without the same-type check, so a fresh page instance
        /// is pushed even on top of one of the same type.
        /// </summary>
        public async Task RefreshPageAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase
        {
            try
            {
                await _lock.WaitAsync();
                var page = _viewFactory.Resolve<TViewModel>();
                if (page.BindingContext is IViewModelBase viewModelBase)
                    await viewModelBase.OnNavigatedAsync(args);
                if (PopupNavigation.Instance.PopupStack.Any())
                    await CloseAllPopupAsync();
                await Navigation.PushAsync(page, false);
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.NavigationService.RefreshPageAsync", false, true, null);
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Runs outside the lock and does not call OnNavigatedAsync on the view model.
        /// </summary>
        public async Task PushModalAsync<TViewModel>() where TViewModel : class, IViewModelBase
        {
            var page = _viewFactory.Resolve<TViewModel>();

            await Navigation.PushModalAsync(page);
        }

        public async Task NavigateBackAsync(object args = null)
        {
            try
            {
                await _lock.WaitAsync();

                // The stack is read from Application.Current.MainPage, while the pop below goes
                // through the injected navigation.
                var mainPageNavigation = Application.Current.MainPage.Navigation;
                var navStack = mainPageNavigation.NavigationStack;
                // With only one page on the stack, nothing is notified or popped.
                if (navStack.Count > 1)
                {
                    // currentPage is the page being left; previousPage is the one that becomes visible.
                    var currentPage = navStack[navStack.Count - 1];
                    var previousPage = navStack[navStack.Count - 2];
                    if (currentPage != null)
                    {
                        var viewModelBase = currentPage.BindingContext as IViewModelBase;
                        if (viewModelBase != null)
                        {
                            await viewModelBase.OnDissapering(args);
                        }
                    }
                    if (previousPage != null)
                    {
                        var viewModelBase = previousPage.BindingContext as IViewModelBase;
                        if (viewModelBase != null)
                        {
                            await viewModelBase.OnNavigatedAsync(args);
                        }
                    }
                    // Both view models are notified with the same args before the unanimated pop.
                    await Navigation.PopAsync(false);
                }
            }
            catch (Exception ex)
            {
                AuxTools.ErrMsgNotify(ex, "NordeZa.NavigationService.NavigateBackAsync", false, true, null);
            }
            finally
            {
                _lock.Release();
            }
        }

        public async Task NavigateToRootAsync()
        {
            // Runs outside the lock and notifies no view model.
            await Navigation.PopToRootAsync();
        }

        public async Task PushPopupAsync<TViewModel>(object args = null) where TViewModel : class, IViewModelBase
        {
            // Only one popup at a time: a request while any popup is open is silently dropped; the
            // check is made again once the lock is held, as an earlier request may have pushed one.
            if (PopupNavigation.Instance.PopupStack.Count == 0)
            {
                try
                {
                    await _lock.WaitAsync();
                    // Returning here still runs the finally block, so the lock is released.
                    if (PopupNavigation.Instance.PopupStack.Count > 0)
                        return;

                    // The view registered for TViewModel must be a PopupPage; otherwise the cast
                    // gives null and the next line fails into the catch.
                    var page = _viewFactory.Resolve<TViewModel>() as PopupPage;
                    if (page.BindingContext is IViewModelBase viewModelBase)
                        await viewModelBase.OnNavigatedAsync(args);

                    await PopupNavigation.Instance.PushAsync(page, true);
                }
                catch (Exception ex)
                {
                    AuxTools.ErrMsgNotify(ex, "NordeZa.NavigationService.PushPopupAsync", false, true, null);
                }
                finally
                {
                    _lock.Release();
                }
            }

        }

        public async Task ClosePopupAsync()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // Removes only the top popup, animated, and notifies no view model.
                await PopupNavigation.Instance.PopAsync(true);
            }
        }

        /// <summary>
        /// Takes no lock, which lets NavigateToAsync and RefreshPageAsync call it while they hold
        /// the lock without deadlocking.
        /// </summary>
        public async Task CloseAllPopupAsync(object args = null)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                // The list holds a single task, so this simply waits for PopAllAsync.
                await Task.WhenAll(new List<Task> { PopupNavigation.Instance.PopAllAsync(true) });
                if (args != null)
                {
                    // The page under the popups gets the args.
                    var lastPage = Navigation.NavigationStack.Last();
                    if (lastPage.BindingContext is IViewModelBase viewModelBase)
                        await viewModelBase.OnNavigatedAsync(args);
                }
            }
        }
    }
}
