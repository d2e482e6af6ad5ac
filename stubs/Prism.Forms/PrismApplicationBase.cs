// Stand-in for Prism's application base (Prism.PrismApplicationBase), IActiveAware and
// IPlatformInitializer. The constructor builds the Unity container, registers the navigation and
// page dialog services, lets the app register its own, then calls OnInitialized.
using System;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Xamarin.Forms;

namespace Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }

    // The app only passes null through its constructor, so no member is needed.
    public interface IPlatformInitializer { }

    public abstract class PrismApplicationBase : Application
    {
        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            var container = new UnityContainer();
            PrismHost.Container = container;
            var registry = new UnityContainerRegistry(container);
            registry.Register<INavigationService, PageNavigationService>();
            registry.RegisterSingleton<IPageDialogService, PageDialogService>();
            RegisterTypes(registry);
            PageTree.Attach(this);
            NavigationService = PrismHost.CreateNavigationService(null);
            OnInitialized();
        }

        protected INavigationService NavigationService { get; set; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
