// Stand-in for Prism.Ioc.IContainerRegistry: the registrations App.RegisterTypes makes, kept in a
// Unity container (pages for navigation go to the page registry, view models are made by Unity).
using System;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void Register<TFrom, TTo>() where TTo : TFrom;
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        void RegisterForNavigation<TView>(string name = null) where TView : Page;
        void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class;
    }

    internal class UnityContainerRegistry : IContainerRegistry
    {
        private readonly IUnityContainer _container;

        public UnityContainerRegistry(IUnityContainer container) { _container = container; }

        public void Register<TFrom, TTo>() where TTo : TFrom => _container.RegisterType<TFrom, TTo>();

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => _container.RegisterSingleton<TFrom, TTo>();

        /// <summary>
        /// This stub records the page only in the static PageRegistry, while Prism also registers
        /// the page type in the container under the navigation name.
        /// </summary>
        public void RegisterForNavigation<TView>(string name = null) where TView : Page =>
            PageRegistry.Register(typeof(TView), null, name);

        public void RegisterForNavigation<TView, TViewModel>(string name = null) where TView : Page where TViewModel : class =>
            PageRegistry.Register(typeof(TView), typeof(TViewModel), name);
    }
}
