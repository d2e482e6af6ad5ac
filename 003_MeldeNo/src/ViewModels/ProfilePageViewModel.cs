/*
 * Drives the profile tab: the Profile is read from local storage under the key "profile" when the
 * tab becomes active, and saved both to storage and through the user service. Editing is a round
 * trip. An Edit command packs one field into a Data object and opens EditPage. The edited Data
 * comes back through OnNavigatingTo under "EditData", where UpdateProfile matches it by its label
 * and saves it. Avatar changes arrive as a navigation parameter or as a MessagingCenter message.
 * Logout swaps in the login page and clears stored data and the graph client's authorization.
 */
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Views.User;
using Prism;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Windows.Input;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;


namespace MeldeNo.ViewModels
{
    public class ProfilePageViewModel : AppBasePageViewModel, IActiveAware
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IStorageService _storageService;
        private readonly IUserService _userService;
        /// <summary>
        /// Taken from the singleton, so RemoveAuthorization at logout acts on the one shared
        /// client.
        /// </summary>
        private readonly GraphClient graphClient;

        public ProfilePageViewModel(INavigationService navigationService, IPageDialogService dialogService, IUserService userService,
            IStorageService storageService) :base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _storageService = storageService;
            _userService = userService;

            graphClient = GraphClient.GetSingletonInstance;

            Title = "Profile";
            // Handles "Avatar" messages from AvatarPageViewModel: it sets only the AvatarId, then
            // runs LoadProfile, which does nothing unless this tab is active.
            MessagingCenter.Subscribe<AvatarPageViewModel, Avatar>(this, "Avatar", (obj, avatar) =>
            {
                Profile.AvatarId = avatar.Id;
                LoadProfile.Execute(null);
            });
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // EditData is the Data object coming back from EditPage; UpdateProfile applies it by
            // its ValueLabel and saves.
            if (parameters.ContainsKey("EditData"))
            {
                UpdateProfile((Data)parameters["EditData"]);
                SaveProfile.Execute(null);
            }

            if (parameters.ContainsKey("Avatar"))
            {
                var profileAvatar = (Avatar)parameters["Avatar"];
                Profile.AvatarId = profileAvatar.Id;
                Profile.EAvatar = profileAvatar.EAvatar;
                // Changing members of the same Profile instance does not pass through the Profile
                // setter, so bindings are notified by hand before saving.
                RaisePropertyChanged(nameof(Profile));
                SaveProfile.Execute(null);
            }

            Analytics.TrackEvent("Profile page viewed");
        }

        public ICommand SaveProfile => new Command(async () =>
        {
            IsBusy = true;
            try
            {
                // The local copy is written first; if that throws, the upload is skipped and the
                // exception goes to a catch below.
                await _storageService.SaveAsyncAsJson("profile", Profile);

                // Upload the user profile
                await _userService.UpdateUserDetailAsync(Profile.FirstName, Profile.LastName, Profile.Weight, Profile.Age, 
                    Profile.Height, Profile.EAvatar);

                IsBusy = false;
            }
            catch (TalmeTixException ex)
            {
                // Both catch blocks report the error and clear IsBusy without telling the user,
                // unlike LoadProfile, which shows an alert.
                Crashes.TrackError(ex);
                IsBusy = false;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                IsBusy = false;
                return;
            }
        });

        /// <summary>
        /// This does nothing while the tab is not active. Only TalmeTixException is caught, so
        /// any other failure leaves IsBusy set.
        /// </summary>
        public ICommand LoadProfile => new Command(async () =>
        {
            if (!IsActive) return;
            IsBusy = true;
            try
            {
                // Reads the same "profile" key that SaveProfile writes.
                Profile = (Profile)await _storageService.Get<Profile>("profile");
                IsBusy = false;
            }
            catch (TalmeTixException ex)
            {
                IsBusy = false;
                // Shows the exception text in an alert with no title.
                await _dialogService.DisplayAlertAsync(null, ex.Message, "Ok");
            }
        });

        private Profile _profile;
        public Profile Profile
        {
            get { return _profile; }
            set { SetProperty(ref _profile, value); }
        }

        public ICommand ShowAvatarCommand => new Command(async () =>
        {
            // Hands the current Profile to AvatarPage under the key "Profile".
            var param = new NavigationParameters {{"Profile", Profile}};
            await NavigationService.NavigateAsync("AvatarPage", param);
        });

        public ICommand UpdatePasswordCommand => new Command(async () =>
        {
            await NavigationService.NavigateAsync("ForgotPasswordPage");
        });

        public ICommand EditNameCommand => new Command(async (parameter) =>
        {
            // The parameter string picks the field, and each ValueLabel set here must equal a case
            // in UpdateProfile, or the edit is ignored when it returns. An unknown parameter
            // leaves Value and ValueLabel unset. DataType stays String in every case, numeric
            // fields included.
            var data = new Data {DataType = DataType.String};
            switch (parameter.ToString())
            {
                case "firstName":
                    data.Value = Profile.FirstName;
                    data.ValueLabel = "First name";
                    break;
                case "lastName":
                    data.Value = Profile.LastName;
                    data.ValueLabel = "Last name";
                    break;
                case "age":
                    data.Value = Profile.Age.ToString();
                    data.ValueLabel = "Age";
                    break;
                case "weight":
                    data.Value = Profile.Weight.ToString();
                    data.ValueLabel = "Weight";
                    break;
                case "height":
                    data.Value = Profile.Height.ToString();
                    data.ValueLabel = "Height";
                    break;
                case "email":
                    data.Value = Profile.Email;
                    data.ValueLabel = "Email";
                    break;
            }
            var param = new NavigationParameters {{"EditData", data}};
            await _navigationService.NavigateAsync("EditPage", param, false, true);
        });

        public ICommand EditEmailCommand => new Command(async () =>
        {
            var data = new Data
            {
                Value = Profile.Email,
                ValueLabel = "Email",
                DataType = DataType.String
            };
            var param = new NavigationParameters { { "EditData", data } };
            await _navigationService.NavigateAsync("EditPage", param);
        });

        public ICommand EditAgeCommand => new Command(async () =>
        {
            // Age and Height go out as Integer, matching the int.TryParse used for them in
            // UpdateProfile; Weight below uses Decimal for decimal.TryParse.
            var data = new Data
            {
                Value = Profile.Age.ToString(),
                ValueLabel = "Age",
                DataType = DataType.Integer
            };

            var param = new NavigationParameters { { "EditData", data } };
            await _navigationService.NavigateAsync("EditPage", param);
        });

        public ICommand EditHeightCommand => new Command(async () =>
        {
            var data = new Data
            {
                Value = Profile.Height.ToString(),
                ValueLabel = "Height",
                DataType = DataType.Integer
            };

            var param = new NavigationParameters { { "EditData", data } };
            await _navigationService.NavigateAsync("EditPage", param);
        });


        public ICommand EditWeightCommand => new Command(async () =>
        {
            IsBusy = true;
            var data = new Data
            {
                Value = Profile.Weight.ToString(),
                ValueLabel = "Weight",
                DataType = DataType.Decimal
            };
            var param = new NavigationParameters { { "EditData", data } };
            await _navigationService.NavigateAsync("EditPage", param);
        });

        public ICommand LogoutCommand => new Command(async () =>
        {
            try
            {
                IsBusy = true;
                // The login page is shown before local data and the graph client's authorization
                // are cleared.
                Application.Current.MainPage = new LoginPage();
                _storageService.RemoveAllAsync();
                graphClient.RemoveAuthorization();
                IsBusy = false;
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
        });

        private void UpdateProfile(Data data)
        {
            // Matches on the label the Edit command put into the Data. Example: ValueLabel
            // "Weight" with Value "72.5" parses to 72.5 under a culture with a dot as decimal
            // separator and replaces Profile.Weight; text fields are copied as they are.
            switch (data.ValueLabel)
            {
                case "First name":
                    Profile.FirstName = data.Value;
                    break;
                case "Last name":
                    Profile.LastName = data.Value;
                    break;
                case "Email":
                    Profile.Email = data.Value;
                    break;
                // A number that does not parse keeps the value shown before.
                case "Age":
                    Profile.Age = int.TryParse(data.Value, out var age) ? age : Profile.Age;
                    break;
                case "Height":
                    Profile.Height = int.TryParse(data.Value, out var height) ? height : Profile.Height;
                    break;
                case "Weight":
                    Profile.Weight = decimal.TryParse(data.Value, out var weight) ? weight : Profile.Weight;
                    break;
            }
            // Notifies bindings, then persists locally and remotely through SaveProfile.
            RaisePropertyChanged(nameof(Profile));
            SaveProfile.Execute(null);
        }

        private bool _isActive;
        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get { return _isActive; }
            // SetProperty calls RaiseIsActiveChanged only when the value actually changes, so
            // setting the same state twice causes no reload.
            set { SetProperty(ref _isActive, value, RaiseIsActiveChanged); }
        }

        protected virtual void RaiseIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, EventArgs.Empty);
            // Becoming active reloads the profile from storage; becoming inactive only raises the
            // event.
            if (IsActive) LoadProfile.Execute(null);
        }
    }
}
