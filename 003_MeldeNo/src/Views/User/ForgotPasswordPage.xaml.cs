/*
 * Code-behind for a compiled XAML page built on AppBasePage; it only loads the page's markup.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : AppBasePage
    {
        public ForgotPasswordPage()
        {
            // Builds the controls declared in the page's XAML, so named elements stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
