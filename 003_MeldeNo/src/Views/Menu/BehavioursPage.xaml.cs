/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in compiled XAML.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BehavioursPage : ContentPage
    {
        public BehavioursPage()
        {
            // Builds the XAML-declared controls, which don't exist until this call.
            InitializeComponent();
        }
    }
}
