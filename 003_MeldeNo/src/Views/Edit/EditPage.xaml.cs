using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPage : Views.Base.AppBasePage
    {
        public EditPage()
        {
            // Loads the XAML layout, where Prism attaches EditPageViewModel.
            InitializeComponent();
        }
    }
}
