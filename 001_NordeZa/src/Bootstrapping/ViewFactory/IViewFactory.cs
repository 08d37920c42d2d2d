/*
 * Pairs view-model types with ContentPage types: Register records a pair, and Resolve returns a
 * page for a view-model type previously registered that way.
 */
using NordeZa.Base;
using Xamarin.Forms;

namespace NordeZa.Bootstrapping.ViewFactory
{
    public interface IViewFactory
    {
        void Register<TViewModel, TView>()
            where TView : ContentPage
            where TViewModel : class, IViewModelBase;

        ContentPage Resolve<TViewModel>()
            where TViewModel : class, IViewModelBase;
    }
}
