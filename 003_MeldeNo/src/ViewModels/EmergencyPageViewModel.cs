/*
 * Supplies fixed text, phone numbers and web addresses for a crisis help page, all set once in the
 * constructor, which also records an analytics event. Two commands let the page open a popup page
 * by its registered name and open a bound address in the browser.
 */
using System;
using System.Windows.Input;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class EmergencyPageViewModel : AppBasePageViewModel
    {
        public string BodyTextONe { get; set; }
        public string BodyTextTwo { get; set; }
        public string BodyTextThree { get; set; }
        public string BodyTextFour { get; set; }
        public string SupportOnePhone { get; set; }
        public string SupportOneURL { get; set; }
        public string SupportTwoPhone { get; set; }
        public string SupportTwoURL { get; set; }

        public EmergencyPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Emergency";
            BodyTextONe = "If you are thinking about suicide or experiencing a personal crisis help is available. Please call one of the helplines below:";
            BodyTextTwo = "Lifeline (A crisis support and suicide prevention service for all Australians).";
            BodyTextThree = "Kids Help Line (A counselling service specifically for young people aged between 5 and 25).";
            BodyTextFour = "If life is in danger or you need emergency assistance, please phone 000 NOW.";
            SupportOnePhone = "13 11 14 (24 hours a day)";
            SupportOneURL = "www.lifeline.org.au";
            SupportTwoPhone = "1800 55 1800";
            SupportTwoURL = "www.kidshelpline.com.au";

            // The event is sent from the constructor, so it fires once per view model instance.
            Analytics.TrackEvent("Emergency page viewed");
        }

        public ICommand ShowNotificatonPopup
        {
            get
            {
                return new Command(async () =>
                {
                    // Navigates relative to the current page using the base class
                    // NavigationService.
                    await NavigationService.NavigateAsync("NotificationPopupPage");
                });
            }
        }

        public ICommand OpenURLCommand

        {
            get
            {
                // The binding must supply a non-null parameter, such as one of the support URL
                // values, because ToString is called on it before Browser.OpenAsync opens it with
                // the system's preferred launch mode.
                return new Command(async (param) =>  await Browser.OpenAsync(param.ToString(), BrowserLaunchMode.SystemPreferred));
            }
        }
    }
}
