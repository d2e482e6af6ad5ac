/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;

namespace MeldeNo.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrackingPage : ContentPage
    {

        public TrackingPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();

            
        }
    }
}
