using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Add
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddNewGoalPage : Views.Base.AppBasePage
    {
        public AddNewGoalPage()
        {
            // Loads the XAML layout, where Prism attaches AddNewGoalPageViewModel.
            InitializeComponent();
        }
    }
}
