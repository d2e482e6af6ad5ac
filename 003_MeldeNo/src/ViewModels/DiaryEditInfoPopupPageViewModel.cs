/*
 * Popup view model that takes a behaviour description and a profile from navigation parameters,
 * exposes them for binding, and logs an analytics event each time the popup is opened.
 */
using MeldeNo.Models;
using Prism.Navigation;
using Prism.Services;

namespace MeldeNo.ViewModels
{
    public class DiaryEditInfoPopupPageViewModel : AppBasePageViewModel
    {
        public DiaryEditInfoPopupPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Both keys are optional, and a missing key leaves the earlier value in place.
            if (parameters.ContainsKey("BehaviourTypeInfo"))
            {
                BehaviourTypeInfo = (BehaviourInfo)parameters["BehaviourTypeInfo"];
            }

            if (parameters.ContainsKey("Profile"))
            {
                Profile = (Profile)parameters["Profile"];
            }

            // Logged on every navigation to the popup, whether or not any parameters were
            // supplied.
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Diary edit info clicked");
        }

        private BehaviourInfo _behaviourTypeInfo;
        public BehaviourInfo BehaviourTypeInfo
        {
            get => _behaviourTypeInfo;
            set
            {
                SetProperty(ref _behaviourTypeInfo, value);
                // With no argument this uses the caller's name, so BehaviourTypeInfo is announced
                // again even when SetProperty saw no change.
                RaisePropertyChanged();
            }
        }

        private Profile _profile;

        public Profile Profile
        {
            get => _profile;
            set
            {
                SetProperty(ref _profile, value);
                // Like BehaviourTypeInfo, this always raises a change for Profile, even when the
                // value was the same.
                RaisePropertyChanged();
            }
        }
    }
}
