/*
 * Code-behind for a popup page from the Rg.Plugins.Popup library; its constructor only loads the
 * page's compiled XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class DietInfoPopupPage : PopupPage
    {
        public DietInfoPopupPage()
        {
            InitializeComponent();
        }
    }
}
