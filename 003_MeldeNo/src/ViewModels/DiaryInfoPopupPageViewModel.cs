/*
 * Popup view model that reads diary info and a profile from navigation parameters for binding, and
 * logs an analytics event each time it is opened.
 */
using MeldeNo.Models;
using Prism.Navigation;
using Prism.Services;

namespace MeldeNo.ViewModels
{
    public class DiaryInfoPopupPageViewModel : ViewModelBase
    {
        public DiaryInfoPopupPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Optional, so a missing key keeps the earlier diary info.
            if (parameters.ContainsKey("DiaryInfo"))
            {
                DiaryInfo = (BehaviourInfo)parameters["DiaryInfo"];
            }

            if (parameters.ContainsKey("Profile"))
            {
                Profile = (Profile)parameters["Profile"];
            }

            // Tracked on every navigation to the popup, even when neither parameter is present.
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Diary info clicked");
        }

        private BehaviourInfo _diaryInfo;
        public BehaviourInfo DiaryInfo
        {
            get => _diaryInfo;
            // SetProperty only raises a change when the new reference is different from the stored
            // one.
            set => SetProperty(ref _diaryInfo, value);
        }

        private Profile _profile;

        public Profile Profile
        {
            get => _profile;
            set => SetProperty(ref _profile, value);
        }
    }
}
