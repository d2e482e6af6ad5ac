/*
 * Lets the user pick an avatar and saves it to the stored profile and the user service. The
 * constructor loads the avatar list and defaults to the Narrator entry. On navigation the page
 * starts loading the stored profile, preselects the avatar of a passed-in Profile and notes
 * whether the user came from the login page. ChangeImageSource replaces the selected Avatar when
 * an item is tapped. SaveCommand stores the choice, sends it to the user service, broadcasts
 * "ReloadProfile", then either opens the main tabbed page or goes back with the Avatar.
 */
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace MeldeNo.ViewModels
{
    public class AvatarPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IStorageService _storageService;
        private readonly IUserService _userService;
        private readonly IPageDialogService _dialogService;

        /// <summary>
        /// Profile stored under the key "profile"; it stays null until the background load in
        /// OnNavigatingTo or SaveCommand fills it.
        /// </summary>
        private Profile _profile;

        private bool _avatarIsVisible;

        /// <summary>
        /// Current selection; SaveCommand reads its EAvatar.
        /// </summary>
        private Avatar _avatar;

        private ObservableCollection<Avatar> _avatarImageSources;

        public AvatarPageViewModel(
            INavigationService navigationService,
            IStorageService storageService,
            IUserService userService,
            IPageDialogService dialogService)
                : base(navigationService)
        {
            Title = "TalmeTix Buddy";
            _navigationService = navigationService;
            _storageService = storageService;
            _dialogService = dialogService;
            _userService = userService;

            // The list comes from Constants, and OnNavigatingTo searches it when a Profile is
            // passed in.
            AvatarImageSources = Constants.Avatars();
            // Default selection until a navigation parameter or a tap replaces it.
            Avatar = new Avatar((int)TalmeTix.SDK.GraphQL.EAvatar.Narrator, "ic_narrator.png");
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Runs without being awaited, so Profile may still be null when OnNavigatingTo returns
            // or if Save is tapped quickly; Save then reads it itself.
            Task.Run(async () =>
            {
                Profile = (Profile)await _storageService.Get<Profile>("profile");
            });

            if (parameters.ContainsKey("Profile"))
            {
                var profile = (Profile)parameters["Profile"];
                
                // If no entry has the profile's EAvatar, FirstOrDefault returns null and Avatar
                // becomes null.
                Avatar = AvatarImageSources.FirstOrDefault(a => a.EAvatar == profile.EAvatar);
                // Prism's SetProperty raises nothing when the value is unchanged, so this raise
                // makes bindings refresh anyway.
                RaisePropertyChanged("Avatar");
            }

            // The value is cast to String, so a non-string "FromPage" throws; Equals compares
            // case-sensitively.
            if (parameters.ContainsKey("FromPage") && ((String)parameters["FromPage"]).Equals("LoginPage"))
            {
                // This view model only ever sets the flag to true.
                FromLoginPage = true;
            }

			// Set on every navigation; the setter raises the change even when the value was
			// already true.
			AvatarIsVisible = true;
			Analytics.TrackEvent("Avatar page");
		}

        public bool FromLoginPage { get; set; }

        /// <summary>
        /// Each read of the property builds a new Command instance.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // Errors are tracked and shown, and the page stays open for another try.
                return new Command(async () =>
                {
                    IsBusy = true;
                    try
                    {
                        // The local copy is written before the server call, so a server failure
                        // still leaves the new avatar stored on the device. A profile still loading
                        // is read here.
                        Profile = Profile ?? (Profile) await _storageService.Get<Profile>("profile");
                        // Throws if Avatar is null; the general catch below handles that.
                        Profile.EAvatar = Avatar.EAvatar;
                        await _storageService.SaveAsyncAsJson("profile", Profile);
                        await _userService.SelectAvatar(Avatar.EAvatar);
                        // Subscribers to "ReloadProfile" with this sender type receive the updated
                        // profile.
                        MessagingCenter.Send(this, "ReloadProfile", Profile);
                        IsBusy = false;
                    }
                    catch (TalmeTixException ex)
                    {
                        // A TalmeTixException's own message is shown, while any other exception
                        // gets the generic Constants text.
                        Crashes.TrackError(ex);
                        IsBusy = false;
                        await _dialogService.DisplayAlertAsync(null, ex.Message, "Ok");
                        return;
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        IsBusy = false;
                        await _dialogService.DisplayAlertAsync(null, Constants.SOMETHING_WENT_WRONG, "Ok");
                        return;
                    }

                    // These parameters are only used on the GoBackAsync path.
                    var navigationParams = new NavigationParameters
                    {
                        { "Avatar", Avatar }
                    };

                    if (FromLoginPage)
                    {
                        // After first login this resets the stack to the tabbed page, so there is
                        // nothing to go back to.
                        await _navigationService.NavigateAsync("/NavigationPage/MainTabbedPage");
                        return;
                    }

                    // Hands the chosen Avatar to the previous page's navigation handler.
                    await _navigationService.GoBackAsync(navigationParams);
                });
            }
        }

        public ICommand ChangeImageSource
        {
            get
            {
                return new Command(parameter =>
                {
                    // The command parameter is cast directly, so a parameter that is not an Avatar
                    // throws InvalidCastException.
                    Avatar = (Avatar)parameter;
                        RaisePropertyChanged("Avatar");
                });
            }
        }

        public Profile Profile { get => _profile; set => SetProperty(ref _profile, value); }

        public bool AvatarIsVisible
        {
            get => _avatarIsVisible;
            set
            {
                SetProperty(ref _avatarIsVisible, value);
                // Called with no name, so it raises AvatarIsVisible again even when SetProperty
                // saw no change.
                RaisePropertyChanged();
            }
        }
        public Avatar Avatar { get => _avatar; set => SetProperty(ref _avatar, value); }

        public ObservableCollection<Avatar> AvatarImageSources { get => _avatarImageSources; set => SetProperty(ref _avatarImageSources, value); }
    }
}
