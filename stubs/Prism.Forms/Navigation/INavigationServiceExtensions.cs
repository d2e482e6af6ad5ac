// Stand-in for Prism.Navigation.INavigationServiceExtensions: the overloads with modal / animated
// flags, GoBackToRootAsync and GetNavigationUriPath, in the forms the view models call.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public static class INavigationServiceExtensions
    {
        /// <summary>
        /// The animated flag is ignored here; Prism passes it on.
        /// </summary>
        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string name,
            INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return navigationService is PageNavigationService service
                ? service.Navigate(name, parameters, useModalNavigation)
                : navigationService.NavigateAsync(name, parameters);
        }

        public static Task<INavigationResult> GoBackAsync(this INavigationService navigationService,
            INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return navigationService is PageNavigationService service
                ? service.GoBack(parameters, useModalNavigation)
                : navigationService.GoBackAsync(parameters);
        }

        public static Task<INavigationResult> GoBackToRootAsync(this INavigationService navigationService, INavigationParameters parameters = null)
        {
            return ((PageNavigationService)navigationService).GoBackToRoot(parameters);
        }

        /// <summary>
        /// Ignores the service's own page and describes the whole application; Prism walks from the
        /// service's page.
        /// </summary>
        public static string GetNavigationUriPath(this INavigationService navigationService)
        {
            return PageTree.UriPath();
        }
    }
}
