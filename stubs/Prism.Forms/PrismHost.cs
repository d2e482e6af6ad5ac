// Part of the Prism stand-in: the container the running PrismApplication built, and how pages,
// view models and page-bound navigation services are made from it.
using System;
using System.Linq;
using Prism.Mvvm;
using Prism.Navigation;
using Unity;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism
{
    internal static class PrismHost
    {
        public static IUnityContainer Container { get; set; }

        public static INavigationService CreateNavigationService(Page page)
        {
            var service = Container.Resolve<INavigationService>();
            if (service is PageNavigationService pageService) pageService.Page = page;
            return service;
        }

        public static object CreateViewModel(Type viewModelType, Page page)
        {
            return Container.Resolve(viewModelType, new DependencyOverride(typeof(INavigationService), CreateNavigationService(page)));
        }

        public static Page CreatePage(string name)
        {
            var type = PageRegistry.GetViewType(name)
                ?? throw new InvalidOperationException($"No page is registered for navigation under the name '{name}'.");
            // The widest constructor whose parameters the container can give (interfaces only, so
            // NavigationPage(Page root) is not fed a made-up Page).
            var ctor = type.GetConstructors()
                .Where(c => c.GetParameters().All(p => p.ParameterType.IsInterface))
                .OrderByDescending(c => c.GetParameters().Length).FirstOrDefault()
                ?? throw new InvalidOperationException($"{type.Name} has no constructor the container can call.");
            var services = new System.Collections.Generic.List<PageNavigationService>();
            var args = ctor.GetParameters().Select(p =>
            {
                if (p.ParameterType != typeof(INavigationService)) return Container.Resolve(p.ParameterType);
                var service = CreateNavigationService(null);
                if (service is PageNavigationService pageService) services.Add(pageService);
                return service;
            }).ToArray();
            var page = (Page)ctor.Invoke(args);
            foreach (var service in services) service.Page = page;
            if (ViewModelLocator.GetAutowireViewModel(page) == null) ViewModelLocator.Autowire(page);
            return page;
        }
    }
}
