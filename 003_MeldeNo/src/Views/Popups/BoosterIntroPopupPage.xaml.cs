/*
 * A popup page that closes itself through Prism navigation, either on the hardware back button or
 * on a tap handled in the XAML.
 */
using Prism.Events;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoosterIntroPopupPage: PopupPage
    {
        private readonly INavigationService _navigationService;
        public BoosterIntroPopupPage(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            _navigationService.GoBackAsync();
            // Returning true marks the back press as handled, so the popup is closed only through
            // the navigation service.
            return true;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            _navigationService.GoBackAsync();
        }
    }
}
