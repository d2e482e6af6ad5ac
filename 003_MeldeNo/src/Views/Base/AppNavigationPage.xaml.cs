/*
 * Wraps pages in a XAML-defined navigation page, with or without a root page, whose
 * ClearNavigationStackOnNavigation property always reports true.
 */
using Prism.Mvvm;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;

namespace MeldeNo.Views.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppNavigationPage : NavigationPage
    {
        public AppNavigationPage()
        {
            InitializeComponent();
        }

        public bool ClearNavigationStackOnNavigation { get { return true; } }

        public AppNavigationPage(Page root) : base(root) {
            // The base constructor receives the root page before InitializeComponent applies the
            // XAML settings.
            InitializeComponent();
        }
    }
}
