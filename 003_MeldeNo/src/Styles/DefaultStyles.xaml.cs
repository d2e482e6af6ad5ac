/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DefaultStyles : ResourceDictionary
	{
		public DefaultStyles()
		{
			// Loads the resources declared in the XAML markup.
			InitializeComponent();
		}
	}
}
