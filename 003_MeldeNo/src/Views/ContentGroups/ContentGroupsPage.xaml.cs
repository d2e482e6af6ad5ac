/*
 * Code-behind for a compiled XAML page on AppBasePage that only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MeldeNo.Views.Base;

namespace MeldeNo.Views.ContentGroups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentGroupsPage : AppBasePage
    {
        public ContentGroupsPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
