/*
 * Code-behind for a page compiled from XAML; the constructor only builds its XAML-defined
 * contents.
 */
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResourcesPage
	{
		public ResourcesPage ()
		{
			InitializeComponent ();
		}
	}
}
