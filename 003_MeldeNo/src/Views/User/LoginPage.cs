/*
 * Page class whose XAML markup is compiled at build time and loaded by its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MeldeNo.Views.Base;
using Prism.Mvvm;

namespace MeldeNo.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : AppBasePage
    {
        public LoginPage()
        {
            // Builds the controls declared in XAML.
            InitializeComponent();
        
		}
        

    }
}
