/*
 * Code-behind for an Rg.Plugins.Popup popup page whose content is declared in compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RewardPopupPage : PopupPage
	{
        public RewardPopupPage()
        {
            // Builds the XAML-declared content; without this call the popup would show nothing.
            InitializeComponent();
        }
    }
}
