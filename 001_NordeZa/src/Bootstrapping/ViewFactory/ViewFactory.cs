/*
 * Keeps a map from view-model type to page type; Resolve takes both from the Autofac scope and
 * makes the view model the page's BindingContext.
 */
using System;
using System.Collections.Generic;
using Autofac;
using NordeZa.Base;
using Xamarin.Forms;

namespace NordeZa.Bootstrapping.ViewFactory
{
    /// <summary>
    /// Builds a registered page and its view model from the container and binds them.
    /// </summary>
    public class ViewFactory : IViewFactory
    {
        private readonly IDictionary<Type, Type> _map = new Dictionary<Type, Type>();
        private readonly ILifetimeScope _scope;

        public ViewFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public void Register<TViewModel, TView>()
            where TView : ContentPage
            where TViewModel : class, IViewModelBase
        {
            // Registering the same view model twice keeps only the later page type.
            _map[typeof(TViewModel)] = typeof(TView);
        }

        public ContentPage Resolve<TViewModel>()
            where TViewModel : class, IViewModelBase
        {
            var viewModel = _scope.Resolve<TViewModel>();
            // An unregistered view model throws KeyNotFoundException here, after the view model
            // itself has already been resolved.
            var page = (ContentPage)_scope.Resolve(_map[typeof(TViewModel)]);
            page.BindingContext = viewModel;
            return page;
        }
    }
}
