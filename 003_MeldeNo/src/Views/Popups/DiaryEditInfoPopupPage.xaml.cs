/*
 * Shows a popup page built from its compiled XAML that closes itself when tapped, using the Prism
 * navigation service passed to its constructor.
 */
using System;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryEditInfoPopupPage : PopupPage
    {
        /// <summary>
        /// Kept from construction so the tap handler can navigate later.
        /// </summary>
        private readonly INavigationService _navigationService;

        public DiaryEditInfoPopupPage(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Going back returns from this popup to the previous page.
            _navigationService.GoBackAsync();
        }
    }
}
