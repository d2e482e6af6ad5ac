/*
 * Backs a notification popup. It fills its list from SampleData when constructed and offers a
 * command that opens the full NotificationPage. It closes the popup by navigating back as soon as
 * an item is selected.
 */
using MeldeNo.Models;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using MeldeNo.Utilities;

namespace MeldeNo.ViewModels
{
    public class NotificationPopupPageViewModel : ViewModelBase
    {
        private ObservableCollection<Notification> _notificationItems;
        public ObservableCollection<Notification> NotificationItems
        {
            get { return _notificationItems; }
            set { SetProperty(ref _notificationItems, value); }
        }


        public ICommand ShowAllNotifications => new Command(async () =>
        {
            await NavigationService.NavigateAsync("NotificationPage");
        });

        private Notification _selectedNotification;
        public Notification SelectedNotification
        {
            // The getter always returns null, so a binding that reads it back sees no selection,
            // while the chosen item is still kept in the field.
            get { return null; }
            set
            {
                SetProperty(ref _selectedNotification, value);
                if (_selectedNotification != null)
                {
                    NavigationService.GoBackAsync();
                }
            }
        }

        public NotificationPopupPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            NotificationItems = SampleData.Notifications();
        }
    }
}
