/*
 * Shows a popup sized from the device screen and closes it through Prism navigation, either on the
 * hardware back button or on a tap gesture.
 */
using MeldeNo.Utilities;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoosterModulePopupPage : PopupPage
    {
        private readonly INavigationService _navigationService;

        public BoosterModulePopupPage(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
            // Registered without a view model, so the page holds the two sizes its XAML binds.
            BindingContext = this;
        }

        /// <summary>
        /// Leaves 30 units of the screen width unused; a 390-wide screen gives a 360-wide popup.
        /// </summary>
        public double PopupWidth => DORRARIODeviceInfo.GetDeviceWidth() - 30;

        /// <summary>
        /// Half the device height, so 800 gives 400.
        /// </summary>
        public double PopupHeight => DORRARIODeviceInfo.GetDeviceHeight() / 2;

        protected override bool OnBackButtonPressed()
        {
            _navigationService.GoBackAsync();

            // Returning true marks the back press as handled, so the platform does not run its own
            // back handling.
            return true;
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            _navigationService.GoBackAsync();
        }
    }
}
