/*
 * Popup page built on the Rg.Plugins.Popup library, with its layout loaded from compiled XAML.
 */
using System.ComponentModel.Design;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryPopupPage : PopupPage
    {
        public EntryPopupPage()
        {
            // Loads the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
