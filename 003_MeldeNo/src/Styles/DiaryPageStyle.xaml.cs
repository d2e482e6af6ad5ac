/*
 * Code-behind for a resource dictionary compiled from XAML, whose entries are defined in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaryPageStyle : ResourceDictionary
    {
        public DiaryPageStyle()
        {
            // Loads the markup's resources into this dictionary; without it they are never added.
            InitializeComponent();
        }
    }
}
