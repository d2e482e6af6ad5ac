/*
 * Backs a dashboard that lists modules built from the user's flow steps. The constructor starts a
 * background profile load and queues a UI-thread sequence: build and store the modules, show a
 * one-time popup, then copy the server's bookmarks to storage. Profile is written by both the
 * background load and GetModules, whichever gets to it first. Navigation back to this page can
 * forward a selected bookmark to the modules page or swap in an updated module and store the list
 * again. Opening a module requires that it is unlocked, and it receives the whole module list.
 */
using TalmeTix.SDK;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Content.ZALRANEX.Services.Queries;
using MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks;
using MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow;
using MeldeNo.Models;
using MeldeNo.Services;
using Microsoft.AppCenter.Crashes;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    /// <summary>
    /// Holds the module list shown on the dashboard and reacts to values passed back by other
    /// pages.
    /// </summary>
    public class ModulesDashboardPageViewModel : AppBasePageViewModel
    {
        public int contentPageIndex { get; set; }
        private readonly INavigationService _navigationService;
        private readonly IStorageService _storageService;
        private readonly IPageDialogService _dialogService;
        private readonly Content.ZALRANEX.Services.Queries.IContentGroupsQueries _contentGroupsQueries;
        private readonly IGetUserFlowQueries _getUserFlowQueries;
        private readonly IAuthService _authService;
        private readonly IUserFlowService _userFlowService;

        private readonly IGetUserBookmarks _bookmarkQuery;
        public DelegateCommand<string> GoToModuleCommand { get; private set; }

        public ModulesDashboardPageViewModel(INavigationService navigationService, IPageDialogService dialogService, 
            IStorageService storageService, IAuthService authService, IUserFlowService userFlowService) : base(navigationService)
        {
            Title = "TalmeTix+";
            _dialogService = dialogService;
            _storageService = storageService;
            _navigationService = navigationService;
            _authService = authService;
            _userFlowService = userFlowService;

            // The three query objects are created here instead of being passed into the
            // constructor.
            _bookmarkQuery = new GetUserBookmarks();
            _contentGroupsQueries = new ContentGroupsQueries();
            _getUserFlowQueries = new GetUserFlowQueries();
            Model = new ModuleDashPageModel();
            // The command parameter is a position in ModulesItems, passed as text and parsed by
            // GoToModuleAsync.
            GoToModuleCommand = new DelegateCommand<string>(async (obj) => await GoToModuleAsync(obj));

            // Not awaited, so the profile may still be loading when GetModules needs it.
            LoadProfile();

            LoadModulesAndBookmarks();
        }

        private void LoadModulesAndBookmarks()
        {
            // Runs later on the UI thread and is never awaited, so the constructor returns before
            // modules load. The three steps run in order: the popup and bookmark sync only start
            // after GetModules finishes. A failure is logged and ends the sequence.
            Device.BeginInvokeOnMainThread(async () =>
             {
                 try
                 {
                     await GetModules();
                     await ShowFirstVisitPopup();
                     await SaveRemoteBookmarks();
                 }
                 catch (Exception e)
                 {
                     Crashes.TrackError(e);
                     IsBusy = false;
                 }
             });
        }

        private async Task ShowFirstVisitPopup()
        {
            // Only a missing value counts as a first visit. The flag is saved after the popup
            // navigation completes, so if that navigation throws, the popup is tried again on the
            // next load.
            if (await _storageService.Get("MODULE_FIRST_VISIT") == null)
            {
                await _navigationService.NavigateAsync("BoosterModulePopupPage");
                await _storageService.SaveAsync("MODULE_FIRST_VISIT", "true");
            }
        }

        private async Task GetModules()
        {
            IsBusy = true;
            // Steps are sorted by Sort ascending before grouping, so the module order follows that
            // field.
            var userFlowSteps = (await _userFlowService.GetUserFlowQueriesAsync()).UserFlow.GetUserFlow.UserFlowSteps
                .OrderBy(g => g.Sort)
                .ToList() ?? new List<Content.ZALRANEX.DTOs.UserFlowStep>();

            var modulesData = new Groups(userFlowSteps).Modules;

            // Profile is filled by a separate background task started by LoadProfile; while it is
            // still null, the stored profile is read here.
            Profile = Profile ?? (Profile) await _storageService.Get<Profile>("profile");
            // Each profile module whose Id is found in the list marks that module as recommended,
            // and unknown Ids are skipped. Example: modules A, B, C and profile modules B and X
            // give only index 1 marked.
            foreach (var item in Profile.Modules)
            {
                var moduleIndex = modulesData.FindIndex(m => m.Id == item.Id);

                if (moduleIndex != -1)
                {
                    modulesData[moduleIndex].IsRecommended = true;
                }
            }

            ModulesItems = new ObservableCollection<Group>(modulesData);

            // The stored copy carries the recommended flags just set.
            await _storageService.SaveAsyncAsJson("MODULES", modulesData);

            // An empty list is still shown and stored before the alert appears.
            if (ModulesItems.Count == 0)
            {
                await _dialogService.DisplayAlertAsync("No modules available. Please try again later!", null, "Ok");
            }

            // Reached only when every step succeeds; on an exception the catch in
            // LoadModulesAndBookmarks clears IsBusy instead.
            IsBusy = false;
        }

        private async Task SaveRemoteBookmarks()
        {
            var bookmarks = new List<Bookmark>();
            var remoteBookmarks = (await _bookmarkQuery.GetAsync(await _authService.GetTokenAsync())).Bookmark.GetBooksmarksPerUser;

            // With no remote bookmarks, whatever is already stored under "BookmarksNew" is left
            // unchanged. Otherwise the stored list is replaced in full.
            if (remoteBookmarks.Count > 0)
            {
                remoteBookmarks.ForEach(b => bookmarks.Add(new Bookmark(b.Id, b.ContentPage.title, b.ContentPage.contentGroup.id, b.ContentPage.id)));

                await _storageService.SaveAsyncAsJson("BookmarksNew", bookmarks);
            }
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // Reloads the stored profile each time this page is navigated to, on a background
            // task.
            LoadProfile();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The bookmark is forwarded together with the current module list. The navigation is
            // started but not awaited.
            if (parameters.ContainsKey("SelectedBookmark"))
            {
                var selectedBookmark = ((Bookmark)parameters["SelectedBookmark"]);
                var newParameters = new NavigationParameters();
                newParameters.Add("Modules", ModulesItems);
                newParameters.Add("SelectedBookmark", selectedBookmark);
                _ = _navigationService.NavigateAsync("ModulesPage", newParameters);
            }
            // This check runs even if a bookmark was just forwarded. "UpdatedPages" is looked at
            // only when no updated module was passed.
            if (parameters.ContainsKey("UpdatedModule"))
            {
                try
                {
                    var contentGroup = (Group)parameters["UpdatedModule"];
                    // First throws when no module has the same Id. The empty catch below then
                    // drops the update.
                    var index = ModulesItems.IndexOf(ModulesItems.First(m => m.Id == contentGroup.Id));
                    // The item is replaced at the same position, so the module order stays the
                    // same.
                    ModulesItems[index] = contentGroup;
                    _storageService.SaveAsyncAsJson("MODULES", ModulesItems);
                    RaisePropertyChanged("ModulesItems");
                }
                catch (Exception)
                {
                }
            }
            else if (parameters.ContainsKey("UpdatedPages"))
            {
                var contentPageDto = (Content.ZALRANEX.DTOs.SearchContentPage)parameters["UpdatedPages"];
            }
        }

        void UpdateModuleLockStatus(bool seen)
        {
            // Starts at 1, so the first module keeps its own IsUnlocked value. With three modules,
            // indexes 1 and 2 are set to seen.
            for (int i = 1; i < ModulesItems.Count; i++)
            {
                ModulesItems[i].IsUnlocked = seen;
            }

            RaisePropertyChanged(nameof(ModulesItems));
        }

        private async Task GoToModuleAsync(string index)
        {
            // int.Parse throws on text that is not a number. An index past the end returns without
            // any message.
            int idx = int.Parse(index);

            if (idx > ModulesItems.Count - 1)
            {
                return;
            }


            var selectedItem = ModulesItems[idx];

            // A locked module shows the alert instead of opening.
            if (!selectedItem.IsUnlocked)
            {
                await _dialogService.DisplayAlertAsync("Please complete Setting the scene to access!", null, "Ok");
                return;
            }

            var parameters = new NavigationParameters();
            parameters.Add("Module", selectedItem);
            parameters.Add("Modules", ModulesItems);
            await _navigationService.NavigateAsync("ModulesPage", parameters);
        }

        /// <summary>
        /// The getter builds a new Command on every read and sends the current Profile to the
        /// avatar page.
        /// </summary>
        public ICommand ShowAvatarCommand => new Command(async () =>
        {
            var parameters = new NavigationParameters();
            parameters.Add("Profile", Profile);
            await NavigationService.NavigateAsync("AvatarPage", parameters);
        });

        void LoadProfile()
        {
            // Runs on the thread pool, so Profile is assigned off the UI thread. It can overwrite
            // a value that GetModules has already set.
            _ = Task.Run(async () =>
            {
                Profile = (Profile)await _storageService.Get<Profile>("profile");
                RaisePropertyChanged(nameof(Profile));
            });
        }

        /// <summary>
        /// Backing field written by both LoadProfile and GetModules.
        /// </summary>
        Profile _profile;
        public Profile Profile 
        { 
            get => _profile; 
            set => SetProperty(ref _profile, value); 
        }

        ObservableCollection<Group> _modulesItems;

        public ObservableCollection<Group> ModulesItems
        {
            get => _modulesItems;
            set => SetProperty(ref _modulesItems, value);
        }

        public ModuleDashPageModel Model { get; set; }
    }
}
