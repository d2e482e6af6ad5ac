/*
 * Shows a list of resources loaded from SampleData and opens a chosen link in the browser.
 */
using MeldeNo.Models;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class ResourcesPageViewModel : AppBasePageViewModel
    {
        private ObservableCollection<Resource> _resources;
        public ObservableCollection<Resource> Resources
        {
            get { return _resources; }
            set { SetProperty(ref _resources, value); }
        }

        public ResourcesPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Resources";
            Resources = SampleData.Resources();
            Analytics.TrackEvent("Resource page viewed");
        }

        /// <summary>
        /// Each read builds a new Command. The command parameter is turned into a string and opened
        /// as a URL in the browser the system prefers, so it must not be null.
        /// </summary>
        public ICommand OpenWebsite { 
            get {
                return new Command(async (param)=> { await Browser.OpenAsync(param.ToString(), BrowserLaunchMode.SystemPreferred); });
            }
        }
    }
}
