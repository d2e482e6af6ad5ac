// Stand-in for Prism.Plugin.Popups: RegisterPopupNavigationService swaps in a navigation service
// that shows Rg PopupPages on Rg's popup stack (and closes them on GoBackAsync).
using Prism.Ioc;
using Prism.Navigation;

namespace Prism.Plugin.Popups
{
    public static class PopupExtensions
    {
        public static void RegisterPopupNavigationService(this IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<INavigationService, PopupPageNavigationService>();
        }
    }

    public class PopupPageNavigationService : PageNavigationService
    {
        protected override bool PopupsEnabled => true;
    }
}
