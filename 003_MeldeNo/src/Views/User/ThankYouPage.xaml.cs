/*
 * Xamarin.Forms page whose layout comes from its XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThankYouPage : ContentPage
    {
        public ThankYouPage()
        {
            InitializeComponent();
        }
    }
}
