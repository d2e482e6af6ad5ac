/*
 * Handles a password reset request. The user enters an email, and ForgotPasswordCommand checks its
 * format and asks the user service to send a reset, while LoginCommand goes to the login page.
 * Both commands are created once and cached in fields. Editing Email refreshes whether the reset
 * command can run, which requires a non-empty Email.
 */
using System;
using System.Windows.Input;
using MeldeNo.Exceptions;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class ForgotPasswordPageViewModel : AppBasePageViewModel
    {
        private readonly IPageDialogService _dialogService;
        private readonly INavigationService _navigationService;
        private readonly IUserService _userService;
        public ForgotPasswordPageViewModel(INavigationService navigationService, IPageDialogService dialogService,  IUserService userService)
            : base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _userService = userService;
        }

        private ICommand _LoginCommand;
        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                {
                    _LoginCommand = new Command(async () =>
                    {
                        // The path starts with a slash, so Prism replaces the navigation stack
                        // with a new NavigationPage holding LoginPage instead of pushing onto the
                        // current stack.
                        await _navigationService.NavigateAsync("/NavigationPage/LoginPage");
                    });
                }
                return _LoginCommand;
            }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                // The cast holds because the getter always creates a Command. Reading the getter
                // here also builds and caches the command on first use.
                SetProperty(ref _email, value);
                ((Command)ForgotPasswordCommand).ChangeCanExecute();
            }

        }

        private ICommand _ForgotPasswordCommand;
        /// <summary>
        /// For example, null or "" gives false and disables the command, while any other text, even
        /// spaces, gives true and leaves the format check to the command itself.
        /// </summary>
        private bool CanForgotPassword()
        {
            if (string.IsNullOrEmpty(Email))
                return false;

            return true;

        }
        public ICommand ForgotPasswordCommand
        {
            get
            {
                if (_ForgotPasswordCommand == null)
                {
                    _ForgotPasswordCommand = new Command(async () =>
                    {
                        // Surrounding spaces are removed both before the check and before sending,
                        // so padded input still validates. CanExecute guarantees Email is non-null
                        // here.
                        if (!RegexUtilities.IsValidEmail(Email.Trim()))
                        {
                            await _dialogService.DisplayAlertAsync(null, "Enter a valid email address", "Ok");
                            return;
                        }
                       

                        try
                        {
                            // The success alert shows only if ForgotPassword completes. On any
                            // exception the error is tracked and no alert is shown.
                            await _userService.ForgotPassword(Email.Trim());
                            await _dialogService.DisplayAlertAsync(null, "Password reset sent, please check your email to reset", "Ok");
                        }
                        catch (TalmeTixException ex)
                        {
                            Crashes.TrackError(ex);
                            IsBusy = false;
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                            IsBusy = false;
                        }
                    },() => { return CanForgotPassword(); }
                    );
                }
                return _ForgotPasswordCommand;
            }
        }
    }
}
