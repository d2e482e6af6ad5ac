/*
 * Code-behind for a build-time-compiled XAML page with no logic of its own.
 */
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Add
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BehaviourListPage : Views.Base.AppBasePage
    {
        public BehaviourListPage()
        {
            // Creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
