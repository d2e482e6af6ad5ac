/*
 * Page view model that passes the Prism navigation service to its base class and also keeps its
 * own reference.
 */
using Prism.Navigation;

namespace MeldeNo.ViewModels
{
    public class NotificationPageViewModel : AppBasePageViewModel
    {
        readonly INavigationService _navigationService;
        public NotificationPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }
    }
}
