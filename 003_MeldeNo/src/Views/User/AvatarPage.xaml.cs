/*
 * Code-behind for a Xamarin.Forms page based on AppBasePage, with its XAML compiled at build time.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvatarPage : AppBasePage
    {
        public AvatarPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
