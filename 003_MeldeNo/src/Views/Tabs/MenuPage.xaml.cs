/*
 * Page based on AppBasePage that loads its XAML layout and does nothing when shown.
 */
using Xamarin.Forms;
using MeldeNo.Views.Base;

namespace MeldeNo.Views.Tabs
{
    public partial class MenuPage : AppBasePage
    {
        public MenuPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The empty body never calls base.OnAppearing, so the base class's appearing step is
        /// skipped.
        /// </summary>
        protected override void OnAppearing()
        {
        }
    }
}
