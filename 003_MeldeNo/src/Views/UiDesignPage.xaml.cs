/*
 * Code-behind for a Xamarin.Forms page whose layout is XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UiDesignPage : ContentPage
    {
        public UiDesignPage()
        {
            // Builds the XAML-declared controls; they don't exist before this call.
            InitializeComponent();
        }
    }
}
