/*
 * Signs the user in, then sends them either to avatar setup or to the main tabbed page. If a
 * bearer token is already stored, the typed credentials are ignored and the stored profile decides
 * the route. Otherwise it logs in with the trimmed credentials and stores the token and app
 * version. It then registers the push device token, fetches the user and saves a profile as JSON
 * under the key the first branch reads. The Username and Password setters re-query CanLogin, so
 * the button enables only when both fields hold non-blank text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class LoginPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IUserService _userService;
        private readonly IStorageService _storageService;
        private readonly IPageDialogService _dialogService;
        private readonly IPushService _pushService;
        /// <summary>
        /// Cached so the setters call ChangeCanExecute on the same command instance the view is
        /// bound to.
        /// </summary>
        private ICommand _LoginCommand;

        private string _username = "";
        private string _password = "";

        public LoginPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IStorageService storageService, IUserService userService, IPushService pushService) : base(
            navigationService)
        {
            Title = "Login";
            _navigationService = navigationService;
            _dialogService = pageDialogService;
            _storageService = storageService;
            _userService = userService;
            _pushService = pushService;
        }

        private Profile _profile { get; set; }

        public string Username
        {
            get => _username;
            set
            {
                // Reading LoginCommand here creates the cached command if needed, so the cast
                // always has an instance.
                SetProperty(ref _username, value, nameof(Username));
                ((Command) LoginCommand).ChangeCanExecute();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value, nameof(Password));
                ((Command) LoginCommand).ChangeCanExecute();
            }
        }

        private bool CanLogin()
        {
            // Whitespace-only input counts as empty, so a username of three spaces keeps login
            // disabled.
            return !string.IsNullOrEmpty(Username.Trim()) && !string.IsNullOrEmpty(Password.Trim());
        }

        public ICommand LoginCommand
        {
            get
            {
                if (_LoginCommand == null)
                    _LoginCommand = new Command(async () =>
                {
                    try
                    {
                        IsBusy = true;

                        var storageToken = await _storageService.Get("bearer");

                        if (storageToken != null)
                        {
                            _pushService.SetDeviceToken();
                            _pushService.UpdateDeviceToken();
                            _profile = (Profile) await _storageService.Get<Profile>("profile");
                            // A profile whose AvatarImage is the literal none has no avatar yet
                            // and goes to avatar setup first.
                            if (_profile.AvatarImage == "none")
                            {
                                await NavigateToAvatarPage(_profile);
                            }
                            else
                            {
                                await _navigationService.NavigateAsync("/NavigationPage/MainTabbedPage");
                            }

                            IsBusy = false;
                            return;
                        }
                        else
                        {
                            var tokenResponse =
                               await _userService.LoginAsyncGraphQL(Username.Trim(), Password.Trim());
                            await _storageService.SaveAsync("bearer", tokenResponse);
                            await _storageService.SaveAsync(Constants.APP_VERSION_KEY, Constants.APP_VERSION_VALUE);
                            _pushService.SetDeviceToken();
                            _pushService.UpdateDeviceToken();
                            // Must run before the avatar check, because it sets _profile, which
                            // the next line reads.
                            await GetAndSaveProfile(Password.Trim());
                            if (_profile.AvatarImage == "none")
                            {
                                await NavigateToAvatarPage(_profile);
                            }
                            else
                            {
                               await _navigationService.NavigateAsync("/NavigationPage/MainTabbedPage");
                            }
                        }

                        IsBusy = false;
                    }
                    catch (TalmeTixException ex)
                    {
                        // Only a message of exactly Bad credentials gets the wrong-login alert.
                        // Any other service error gets a generic alert.
                        if (ex.Message.Equals("Bad credentials"))
                            await _dialogService.DisplayAlertAsync("Error", "Email or password is incorrect", "Ok");
                        else
                            await _dialogService.DisplayAlertAsync(null, "Something went, please try again later", "Ok");
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are only tracked, and the user sees no alert.
                        Crashes.TrackError(ex);
                        IsBusy = false;
                    }
                }, CanLogin);
                return _LoginCommand;
            }
        }

        private async Task NavigateToAvatarPage(Profile profile)
        {
            var parameter = new NavigationParameters
            {
                {"FromPage", "LoginPage"},
                {"Profile", profile}
            };
            // The leading slash makes this an absolute navigation that replaces the navigation
            // stack instead of pushing onto the login page.
            await _navigationService.NavigateAsync("/AvatarPage", parameter);
        }

        private async Task GetAndSaveProfile(string password)
        {
            // Missing Age, Height and Weight become 0, and missing Settings becomes ESettings.All.
            // Name joins the two names with a space, so Ana and Lee give Ana Lee.
            var user = await _userService.GetUserAsync();
            var profile = new Profile
            {
                Id = user.Id,
                GeladaToken = user.GeladaToken,
                Modules = user.Modules.ToList(),
                FirstName = user.Firstname,
                LastName = user.Lastname,
                Name = user.Firstname + " " + user.Lastname,
                Email = user.Email,
                Age = user.Age ?? 0,
                Height = user.Height ?? 0,
                Weight = user.Weight ?? 0,
                Settings = user.Settings ?? ESettings.All
            };

            var avatar = user.Avatar;
            // The avatar is copied only when it is present and not the enum's default value.
            // Otherwise EAvatar keeps whatever Profile initializes it to.
            if (avatar.HasValue && avatar != default(EAvatar)) profile.EAvatar = (EAvatar) avatar;
            _profile = profile;


            await _storageService.SaveAsyncAsJson("profile", profile);
        }

        public ICommand RegisterCommand => new Command(async () =>
        {
            await _navigationService.NavigateAsync("RegisterPage");
        });

        public ICommand ForgotPassword => new Command(async () =>
        {
            await _navigationService.NavigateAsync("ForgotPasswordPage");
            Analytics.TrackEvent("Forgot password clicked");
        });

        public ICommand OpenWebsite => new Command(async param =>
        {
            await Browser.OpenAsync(param.ToString());
            // Logs the same event name as ForgotPassword.
            Analytics.TrackEvent("Forgot password clicked");
        });
    }
}
