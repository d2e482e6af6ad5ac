/*
 * Supplies the side menu, starting from the items built by Constants.MenuItems. On each navigation
 * to the page, it either forwards a deep-link request to the bookmark or emergency page, or asks
 * the user service whether the booster is active. If the booster is active, it appends three extra
 * entries. Choosing an item navigates to its PageName, except the TalmeTix+ entry, which opens the
 * main tabs on the diary page.
 */
using System;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Exceptions;
using MeldeNo.Services;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Crashes;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.ObjectModel;
using MeldeNo.Models;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class MenuPageViewModel : AppBasePageViewModel
    {
        private readonly IUserService _userService;
        private readonly INavigationService _navigationService;
        private ObservableCollection<MenuApp> _menuItems;
        private MenuApp _selectedMenuItem;
        public MenuPageViewModel(INavigationService navigationService, IUserService userService) : base(navigationService)
        {
            _navigationService = navigationService;
            _userService = userService;
            Title = "Menu";
            MenuItems = Constants.MenuItems();
        }
        private void CheckBooster()
        {
            // Fire-and-forget: the task is discarded, so OnNavigatingTo returns without waiting,
            // and a failure inside GetBooster is not observed here.
            var _ = Task.Run(async () =>
            {
                if (await _userService.GetBooster())
                {
                    // The bound list changes on the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The entries are added only while the list holds exactly five items. Once
                        // they are added the count is eight, so later visits add no duplicates.
                        if (MenuItems.Count == 5)
                        {
                            MenuItems.Add(new MenuApp
                            {
                                Title = "TalmeTix+",
                                ImageUri = Constants.MenuImageSource("TalmeTix+"),
                                PageName = "TalmeTix+"
                            });
                            MenuItems.Add(new MenuApp
                            {
                                Title = "Go-to list",
                                ImageUri = Constants.MenuImageSource("Bookmark"),
                                PageName = "BookmarkPage"
                            });
                            MenuItems.Add(new MenuApp
                            {
                                Title = "FAQ",
                                ImageUri = Constants.MenuImageSource("FAQ"),
                                PageName = "FAQPage"
                            });
                            RaisePropertyChanged(nameof(MenuItems));
                        }
                    });
                }
            });
        }
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            _selectedMenuItem = null;

            // Only the presence of these keys matters. Each one pushes its page and returns,
            // skipping the booster check.
            if (parameters.ContainsKey("PushBookmarkFromLink"))
            {
                _navigationService.NavigateAsync("BookmarkPage");
                return;
            }
            if (parameters.ContainsKey("PushEmergencyPage"))
            {
                _navigationService.NavigateAsync("EmergencyPage");
                return;
            }
            CheckBooster();
        }

        public ObservableCollection<MenuApp> MenuItems
        {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        public MenuApp SelectedMenuItem
        {
            // Always reports no selection, so the menu keeps no row highlighted after a tap.
            get => null;
            set
            {
                SetProperty(ref _selectedMenuItem, value);
                if (_selectedMenuItem != null)
                {
                    if(_selectedMenuItem.PageName == "TalmeTix+")
                    {
                        var parameters = new NavigationParameters
                        {
                            { "PushDORRARIOPlus", true }
                        };

                        // Absolute navigation rebuilds the stack from the tabbed page with
                        // DiaryPage selected, instead of pushing onto the menu.
                        _navigationService.NavigateAsync($"/MainTabbedPage?selectedTab=DiaryPage", parameters);
                        return;
                    }
                    // Other items push their PageName onto the current stack, and the returned
                    // task is not awaited.
                    _navigationService.NavigateAsync(_selectedMenuItem.PageName);
                }
            }
        }
    }
}
