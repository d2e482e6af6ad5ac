/*
 * Page built on AppBasePage, with its layout defined in XAML.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Menu
{
    public partial class FAQPage : AppBasePage
    {
        public FAQPage()
        {
            // Builds the XAML-defined controls; named elements are null until this runs.
            this.InitializeComponent();
        }
    }
}
