/*
 * Base view model for the app's pages. It holds the Prism navigation service and common bindable
 * page state: title, busy, connectivity, back button and bookmark. It also provides shared
 * commands for navigating to a path, going back and opening the notification popup. The navigation
 * lifecycle methods and Destroy are empty, so derived view models override only what they need, as
 * AddNewGoalPageViewModel does with OnNavigatedTo.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class AppBasePageViewModel : BindableBase, INavigationAware, IDestructible
    {
        protected INavigationService NavigationService { get; private set; }
        private string _title;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private bool _isBookmarked;

        public bool IsBookmarked
        {
            get => _isBookmarked;
            set => SetProperty(ref _isBookmarked, value);
        }

        /// <summary>
        /// The navigate and back commands are created once here, so bindings keep the same
        /// instances; the string given to NavigateCommand is passed unchanged to NavigateAsync as
        /// the navigation path.
        /// </summary>
        public AppBasePageViewModel(INavigationService navigationService) 
        {
            NavigationService = navigationService;

            NavigateCommand = new DelegateCommand<string>(OnNavigateCommandExecuted);
            BackCommand = new DelegateCommand(GoBack);
        }

        /// <summary>
        /// Pops the current page with useModalNavigation set to false.
        /// </summary>
        protected virtual async void GoBack()
        {
            await NavigationService.GoBackAsync(useModalNavigation: false);
        }

        protected virtual async void OnNavigateCommandExecuted(string path)
        {
            await NavigationService.NavigateAsync(path);
        }

        public DelegateCommand<string> NavigateCommand { get; }

        public DelegateCommand BackCommand { get; }

        public DelegateCommand BookmarkCommand { get; set; }

        public DelegateCommand MapCommand { get; set; }

        public string Message { get; set; }

        private bool _isBusy;
        
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                SetProperty(ref _isBusy, value);
                RaisePropertyChanged(nameof(IsBusy));

            }
        }

        private bool _isConnected;

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                SetProperty(ref _isConnected, value);
                RaisePropertyChanged(nameof(IsConnected));
                
            }
        }

        private bool _showBackButton;

        public bool ShowBackButton
        {
            get { return _showBackButton; }
            set { SetProperty(ref _showBackButton, value); }
        }

        /// <summary>
        /// Set to true while navigation to the notification popup is in progress; the command's
        /// can-execute check returns false while it is set.
        /// </summary>
        private bool processingShowNotificationPopup;

        private bool CanShowNotificatonPopup() => !processingShowNotificationPopup;

        public ICommand ShowNotificatonPopup => new Command(async () =>
        {
            processingShowNotificationPopup = true;
            await NavigationService.NavigateAsync("NotificationPopupPage");
            processingShowNotificationPopup = false;
        }, CanShowNotificatonPopup);

        /// <summary>
        /// Empty hooks for Prism navigation events, meant to be overridden by derived view models.
        /// </summary>
        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatingTo(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        protected virtual async void OnGoBackCommandExecuted()
        {
            await NavigationService.GoBackAsync();
        }

        private void CanExecuteChanged(object sender, EventArgs args)
        {
        }

        public void Destroy()
        {
        }
    }
}
