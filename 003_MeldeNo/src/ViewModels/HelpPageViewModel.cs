/*
 * Help page view model that logs a view event when it is created and opens a URL, passed as the
 * command parameter, in the system browser.
 */
using System;
using System.Windows.Input;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class HelpPageViewModel : AppBasePageViewModel
    {
        public HelpPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Help";
            Analytics.TrackEvent("Help page viewed");
        }

        public ICommand OpenWebsite => new Command(async param => { await Browser.OpenAsync(param.ToString()); });
    }
}
