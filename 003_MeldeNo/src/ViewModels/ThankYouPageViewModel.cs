/*
 * Backs a page that receives an email address on navigation and offers two commands: going to the
 * login page, or asking UserService to resend an activation link to that address. The resend
 * command reports success or failure in a dialog.
 */
using System;
using System.Windows.Input;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Crashes;
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class ThankYouPageViewModel : AppBasePageViewModel
    {
        private readonly UserService _userService;

        readonly IPageDialogService _dialogService;

        readonly INavigationService _navigationService;

        ICommand _LoginCommand;

        ICommand _ResendCommand;

        public ThankYouPageViewModel(IPageDialogService dialogService, INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            // UserService is constructed here rather than supplied by the container like the other
            // two services.
            _userService = new UserService();
        }

        string Email { get; set; }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Expects the previous page to pass an "email" parameter; its value is turned into a
            // string and kept for the resend command.
            Email = parameters["email"].ToString();
        }

        /// <summary>
        /// Created on first read and then reused. The leading slash makes this absolute Prism
        /// navigation, which replaces the navigation stack with NavigationPage and LoginPage.
        /// </summary>
        public ICommand LoginCommand => _LoginCommand ?? (_LoginCommand = new Command(async () => await _navigationService.NavigateAsync("/NavigationPage/LoginPage")));

        public ICommand ResendCommand => _ResendCommand ?? (_ResendCommand = new Command(async() => {
            // Uses the address captured in OnNavigatingTo. "Sent" shows only after this await
            // finishes without throwing.
            try
            {
                await _userService.ResendActivationLinkAsync(Email);
                await _dialogService.DisplayAlertAsync(null, "Sent", "Ok");
            }
            catch (Exception e)
            {
                // Reports the exception to App Center before showing the generic message, so a
                // failure is logged as well as shown to the user.
                Crashes.TrackError(e);
                await _dialogService.DisplayAlertAsync(null, Constants.SOMETHING_WENT_WRONG, "Ok");
            }
        }));
    }
}
