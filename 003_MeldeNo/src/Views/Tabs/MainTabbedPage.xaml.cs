/*
 * Code-behind for a Xamarin.Forms tabbed page whose content is declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Tabs
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainTabbedPage : TabbedPage
    {
        public MainTabbedPage()
        {
            // Loads the XAML-defined tabs, so it must run before the page's children are used.
            InitializeComponent();
        }
    }
}
