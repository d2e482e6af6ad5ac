/*
 * Tab page deriving from the app's base page; its constructor only builds the compiled XAML
 * layout.
 */
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GoalsPage : Base.AppBasePage
    {
        public GoalsPage()
        {
            InitializeComponent();
        }
    }
}
