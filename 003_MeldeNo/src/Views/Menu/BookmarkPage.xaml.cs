/*
 * Code-behind whose constructor builds this AppBasePage subclass from its XAML markup.
 */
using MeldeNo.Views.Base;
using Xamarin.Forms;

namespace MeldeNo.Views.Menu
{
    public partial class BookmarkPage : AppBasePage
    {
        public BookmarkPage()
        {
            InitializeComponent();
        }
    }
}
