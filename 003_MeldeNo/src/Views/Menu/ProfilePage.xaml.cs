/*
 * Code-behind for a page derived from AppBasePage that loads its XAML layout when constructed.
 */
using MeldeNo.Models;
using MeldeNo.ViewModels;
using MeldeNo.Views.Base;
using Prism.Mvvm;
using Prism.Navigation;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace MeldeNo.Views.Menu
{
    public partial class ProfilePage : AppBasePage
    {
        public ProfilePage()
        {
            // Builds the controls declared in the XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            _ = base.Navigation.ModalStack;
            _ = base.Navigation.NavigationStack;
        }
    }
}
