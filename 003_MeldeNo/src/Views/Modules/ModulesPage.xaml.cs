/*
 * Xamarin.Forms page built from compiled XAML, with two handlers for the left and right button
 * clicks of a pagination view.
 */
using System;
using MeldeNo.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Modules
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModulesPage : AppBasePage
    {
        public ModulesPage()
        {
            // Builds the XAML controls and attaches their event handlers, so it must run before
            // any named control is touched.
            InitializeComponent();
        }

        private void PaginationView_LeftButtonClicked(object sender, EventArgs e)
        {

        }

        private void PaginationView_RightButtonClicked(object sender, EventArgs e)
        {

        }
    }
}
