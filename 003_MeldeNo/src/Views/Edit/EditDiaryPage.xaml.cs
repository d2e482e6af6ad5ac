using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditDiaryPage : Views.Base.AppBasePage
    {
        public EditDiaryPage()
        {
            // Loads the XAML layout, where Prism attaches EditDiaryPageViewModel.
            InitializeComponent();
        }
    }
}
