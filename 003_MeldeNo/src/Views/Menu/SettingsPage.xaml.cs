/*
 * Page whose layout comes entirely from its XAML, on the app's base page.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Menu
{
    public partial class SettingsPage : AppBasePage
    {
        public SettingsPage()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
