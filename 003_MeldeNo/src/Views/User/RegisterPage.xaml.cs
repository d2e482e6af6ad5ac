/*
 * Page code-behind whose XAML is compiled ahead and loaded by its constructor.
 */
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : Base.AppBasePage
    {
        public RegisterPage()
        {
            InitializeComponent();
        }
    }
}
