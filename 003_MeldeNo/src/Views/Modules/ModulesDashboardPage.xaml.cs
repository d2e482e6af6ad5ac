/*
 * Code-behind for a compiled-XAML page built on AppBasePage that only loads its markup.
 */
using MeldeNo.Content;
using MeldeNo.Views.Base;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Modules
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ModulesDashboardPage : AppBasePage
	{
		public ModulesDashboardPage()
		{
			// Builds the controls declared in XAML; named elements stay null until this call runs.
			InitializeComponent();
		}
	}
}
