/*
 * Backs a settings screen that turns a stored profile's ESettings bit flags into five boolean
 * toggles and writes them back. The constructor fires a load command that reads the "profile"
 * entry from the storage service, copies its Settings and derives each toggle with HasFlag. Each
 * toggle setter then rebuilds Settings, ORing its own bits in when true and masking Settings with
 * the matching "On" bits when false. Leaving the page copies Settings into the profile and saves
 * it as JSON under the same key, and any exception in loading or saving goes to App Center Crashes
 * instead of being rethrown.
 */
using System;
using System.Windows.Input;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Models;
using MeldeNo.Services;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class SettingsPageViewModel : AppBasePageViewModel
    {
        private readonly IStorageService _storageService;
 
        public SettingsPageViewModel(INavigationService navigationService, IStorageService storageService)
            : base(navigationService)
        {
            // Set some initial values here ...
            Title = "Settings";

            // Starts from None so the toggle setters have a value to combine with before the
            // profile has loaded.
            Settings = ESettings.None;

            _storageService = storageService;

            LoadSettings = new DelegateCommand(GetUserSettings);
            // GetUserSettings is async void, so the constructor returns before the profile is read
            // and the toggles stay false until it finishes.
            LoadSettings.Execute();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Runs on every navigation away; if loading failed, _profile is null and the save's
            // generic catch records the resulting exception.
            SaveSettings();
        }


        private async void GetUserSettings()
        {
            try
            {
                Analytics.TrackEvent("Settings page viewed");

                // Reads the same "profile" key that SaveSettings writes.
                _profile = (Profile)await _storageService.Get<Profile>("profile");

                Settings = _profile.Settings;

                // Each assignment below goes through its property setter, which rebuilds Settings
                // from the flag just read.
                TurnOffStepCount = Settings.HasFlag(ESettings.StepCountReminderOff);
                // HasFlag with a combined value is true only when every bit of both flags is set,
                // so one of the pair alone gives false.
                ReceiveRemindersToCompleteDiary =
                    Settings.HasFlag(ESettings.ReminderDiaryOff | ESettings.ReminderFoodRegistrationOff);
                UpcomingAndOverdueGoalReminders = Settings.HasFlag(ESettings.GoalReminderFrequencyAllDays);
                AchievementsBadgeReceived = Settings.HasFlag(ESettings.AchievementsAchievedOff);
                TurnOffDataCollection = Settings.HasFlag(ESettings.GoalAchievedOff | ESettings.UserMessagesOff);
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
        }

        public ICommand ShowAvatarCommand =>
            new Command(async () =>
            {
                // _profile is null if the load has not completed or failed, and is passed on as
                // is.
                var parameters = new NavigationParameters {{"Profile", _profile}};
                await NavigationService.NavigateAsync("AvatarPage", parameters);
            });

        private DelegateCommand LoadSettings { get; }

        private Profile _profile { get; set; }

        public ESettings Settings { get; set; }

        private bool _turnOffStepCount;


        public bool TurnOffStepCount
        {
            get { return _turnOffStepCount; }
            set 
            {
                SetProperty(ref _turnOffStepCount, value);

                // When true the Off bit is ORed in. When false, Settings is ANDed with
                // StepCountReminderOn, so only bits that Settings shares with that value remain.
                int settings;
                if (_turnOffStepCount)
                    settings = (int)Settings | (int)ESettings.StepCountReminderOff;
                else
                    settings = (int)Settings & (int)ESettings.StepCountReminderOn;

                Settings = (ESettings)settings;
            }
        }

        /// <summary>
        /// async void, so the caller does not wait and exceptions after the await surface only in
        /// the catch blocks below.
        /// </summary>
        private async void SaveSettings()
        {
            try
            {
                IsBusy = true;
                // The toggles only change the Settings property, so the profile sees them only at
                // this point.
                _profile.Settings = Settings;
                await _storageService.SaveAsyncAsJson("profile", _profile);
            }
            catch (TalmeTixException e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                IsBusy = false;
            }
        }

        private bool _receiveRemindersToCompleteDiary;

        public bool ReceiveRemindersToCompleteDiary
        {
            get { return _receiveRemindersToCompleteDiary; }
            set
            {
                SetProperty(ref _receiveRemindersToCompleteDiary, value);

                int settings;
                // Both the diary and food registration bits are set or masked together, matching
                // the paired HasFlag check on load.
                if (_receiveRemindersToCompleteDiary)
                    settings = (int)Settings |
                               (int)(ESettings.ReminderDiaryOff | ESettings.ReminderFoodRegistrationOff);
                else
                    settings = (int)Settings &
                               (int)(ESettings.ReminderDiaryOn | ESettings.ReminderFoodRegistrationOn);

                Settings = (ESettings)settings;
            }
        }

        private bool _upcomingAndOverdueGoalReminders;

        public bool UpcomingAndOverdueGoalReminders
        {
            get { return _upcomingAndOverdueGoalReminders; }
            set
            {
                SetProperty(ref _upcomingAndOverdueGoalReminders, value);

                int settings;
                // False keeps only the bits Settings shares with the combined Notification and
                // None frequency values.
                if (_upcomingAndOverdueGoalReminders)
                    settings = (int)Settings | (int)ESettings.GoalReminderFrequencyAllDays;
                else
                    settings = (int)Settings &
                               (int)(ESettings.GoalReminderFrequencyNotification |
                                     ESettings.GoalReminderFrequencyNone);

                Settings = (ESettings)settings;
            }
        }

        private bool _achievementsBadgeReceived;

        public bool AchievementsBadgeReceived
        {
            get { return _achievementsBadgeReceived; }
            set
            {
                SetProperty(ref _achievementsBadgeReceived, value);

                int settings;
                if (_achievementsBadgeReceived)
                    settings = (int)Settings | (int)ESettings.AchievementsAchievedOff;
                else
                    settings = (int)Settings & (int)ESettings.AchievementsAchievedOn;

                Settings = (ESettings)settings;
            }
        }

        private bool _turnOffDataCollection;

        public bool TurnOffDataCollection
        {
            get { return _turnOffDataCollection; }
            set
            {
                SetProperty(ref _turnOffDataCollection, value);

                int settings;
                // Goal-achieved and user-message bits move together, mirroring the combined
                // HasFlag check in GetUserSettings.
                if (_turnOffDataCollection)
                    settings = (int)Settings |
                               (int)(ESettings.GoalAchievedOff | ESettings.UserMessagesOff);
                else
                    settings = (int)Settings &
                               (int)(ESettings.GoalAchievedOn | ESettings.UserMessagesOn);

                Settings = (ESettings)settings;
            }
        }
    }
}
