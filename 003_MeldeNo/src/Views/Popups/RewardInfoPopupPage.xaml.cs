/*
 * Shows a popup page that dismisses itself through the injected Prism navigation service when its
 * tap gesture fires.
 */
using System;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MeldeNo.Views.Popups
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RewardInfoPopupPage : PopupPage
	{
		private readonly INavigationService _navigationService;
		public RewardInfoPopupPage(INavigationService navigationService)
		{
			InitializeComponent();
			_navigationService = navigationService;
		}

		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// The returned task is not awaited, so this handler returns before the popup has
			// closed.
			_navigationService.GoBackAsync();
		}
	}
}
