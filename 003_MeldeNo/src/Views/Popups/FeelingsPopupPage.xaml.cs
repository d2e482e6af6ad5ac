/*
 * Code-behind for a popup page from the Rg.Plugins.Popup library; its constructor only loads the
 * XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeelingsPopupPage : PopupPage
    {
        public FeelingsPopupPage()
        {
            // Builds the controls declared in the matching XAML; named elements are null before
            // this call.
            InitializeComponent();
        }
    }
}
