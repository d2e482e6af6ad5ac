/*
 * Drives a sign-up form: the RegisterModel holds the user's entries, CanRegister checks them and
 * sets the error text, and RegisterCommand only runs Register when that check passes. Register
 * sends the trimmed name, email and password to UserService, then moves to a thank-you page with
 * the email as a parameter. Failures are logged to App Center and shown in an alert. LoginCommand
 * lets the user switch to the login page instead.
 */
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class RegisterPageViewModel : AppBasePageViewModel
    {
        private readonly IPageDialogService _dialogService;
        private readonly INavigationService _navigationService;

        private RegisterModel model;
        public RegisterModel Model
        {
            get { return model; }
            set { model = value; }
        }

        private readonly UserService _userService;

        public RegisterPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService)
        {
            Title = "Register";
            Model = new RegisterModel(this);
            _navigationService = navigationService;
            _dialogService = dialogService;

            _userService = new UserService();
            Analytics.TrackEvent("Register page viewed");
        }

        /// <summary>
        /// This is the command's can-execute check, so it runs each time that state is queried and
        /// updates Model.ErrorMessage as a side effect.
        /// </summary>
        private bool CanRegister()
        {
            // Cleared first so an old message goes away as soon as the input becomes valid.
            Model.ErrorMessage = string.Empty;

            // A missing field blocks registration with no message, so an unfinished form shows no
            // error.
            if (string.IsNullOrEmpty(Model.Email)
                || string.IsNullOrEmpty(Model.FirstName)
                || string.IsNullOrEmpty(Model.LastName)
                || string.IsNullOrEmpty(Model.Password)
                || string.IsNullOrEmpty(Model.RepeatPassword)
                || string.IsNullOrEmpty(Model.SchoolCode))
                return false;

            if (!RegexUtilities.IsValidEmail(Model.Email))
            {
                Model.ErrorMessage = "Enter a valid email address.";
                return false;
            }

            if (Model.RepeatPassword != Model.Password)
            {
                Model.ErrorMessage = "Passwords are not identical.";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Created on first access and cached, so bindings always get the same command instance.
        /// </summary>
        private ICommand _LoginCommand;
        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                {
                    _LoginCommand = new Command(async () =>
                    {
                        await _navigationService.NavigateAsync("/NavigationPage/LoginPage");
                    });
                }
                return _LoginCommand;
            }
        }

        private ICommand _RegisterCommand;
        public ICommand RegisterCommand
        {
            get
            {
                if (_RegisterCommand == null)
                {
                    // Register only runs while CanRegister returns true; for example, Password
                    // "abc" with RepeatPassword "abd" keeps the command disabled and shows the
                    // mismatch message.
                    _RegisterCommand = new Command(async () => await Register(), () => CanRegister());
                }
                return _RegisterCommand;
            }
        }

        private async Task Register()
        {
            try
            {
                // Values are trimmed here, so the checks in CanRegister ran on the untrimmed text.
                await _userService.RegisterGraphQLAsync(Model.FirstName.Trim(), Model.LastName.Trim(),
                Model.Email.Trim(), Model.Password.Trim());


                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("email", Model.Email.Trim());

                // The path starts with "/", so Prism navigates absolutely and replaces the
                // navigation stack; the thank-you page reads the email from the "email" key.
                await _navigationService.NavigateAsync("/NavigationPage/ThankYouPage", parameters);
            }
            catch (TalmeTixException e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(null, e.Message, "Ok");
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
                await _dialogService.DisplayAlertAsync(null, Constants.SOMETHING_WENT_WRONG, "Ok");
            }
        }
    }
}
