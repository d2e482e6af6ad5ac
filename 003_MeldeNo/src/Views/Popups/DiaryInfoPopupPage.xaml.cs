/*
 * A popup page that closes itself through the injected Prism navigation service when the back
 * button is pressed or a tap is handled.
 */
using System;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryInfoPopupPage : PopupPage
    {
        private readonly INavigationService _navigationService;

        public DiaryInfoPopupPage(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            _navigationService.GoBackAsync();
            // Returning true marks the back press as handled, so the page closes only through the
            // navigation service.
            return true;
        }

        /// <summary>
        /// Closes the popup the same way as the back button.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            _navigationService.GoBackAsync();
        }
    }
}
