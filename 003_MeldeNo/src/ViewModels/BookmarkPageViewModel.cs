/*
 * Shows the signed-in user's bookmarks and sends a tapped bookmark to the diary tab together with
 * the module list. The constructor starts a background load of modules, either from the "MODULES"
 * storage entry or, if that entry is missing, from the user-flow query, and then caches them.
 * Every arrival at the page refetches the bookmarks on the UI thread and rebuilds the bound
 * collection. Selecting a bookmark attaches the loaded modules to it before it is passed as a
 * navigation parameter, so navigation only carries modules once LoadModules has assigned them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Navigation;
using MeldeNo.Services;
using System.Collections.ObjectModel;
using MeldeNo.Models;
using MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks;
using MeldeNo.Content.ZALRANEX.Services.Mutations.Bookmarks;
using MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow;
using System.Linq;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class BookmarkPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IStorageService _storageService;
        private readonly IGetUserFlowQueries _getUserFlowQueries;
        private readonly IGetUserBookmarks _bookmarkQuery;
        private readonly IBookmarkMutation _bookmarkMutation;
        private readonly IAuthService _authService;
        /// <summary>
        /// Set only by LoadModules, and null until that background task finishes.
        /// </summary>
        private List<Group> _modulesItems;
        private ObservableCollection<Bookmark> _bookmarks;
        /// <summary>
        /// Tested through CanNavigate before SelectedBookmark navigates.
        /// </summary>
        private bool processingNavigation;
        private Bookmark _selectedBookmark;

        public BookmarkPageViewModel(INavigationService navigationService, IStorageService storageService, IAuthService authService) : base(navigationService)
        {
            _navigationService = navigationService;
            _storageService = storageService;
            _authService = authService;
            _getUserFlowQueries = new GetUserFlowQueries();
            _bookmarkQuery = new GetUserBookmarks();
            _bookmarkMutation = new BookmarkMutation();
            Title = "Go-To List";

            // Created before LoadModules starts, so the Bookmarks binding never sees null.
            _bookmarks = new ObservableCollection<Bookmark>();
            LoadModules();
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // Runs on every arrival at the page; the fetched bookmarks replace the ones shown.
            LoadBookmarks();
        }

        private void LoadBookmarks()
        {
            // Fire-and-forget on the UI thread, which the bound collection needs: failures are
            // reported to App Center instead of reaching the caller.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await SaveRemoteBookmarks();
                }
                catch (Exception ex)
                {
                    Crashes.TrackError(ex);
                }
            });
        }

        /// <summary>
        /// The whole collection is stored as JSON under "BookmarksNew"; when the server returns
        /// none, the stored copy is left unchanged.
        /// </summary>
        private async Task SaveRemoteBookmarks()
        {
            IsBusy = true;
            // The auth token is awaited first because the bookmark query takes it as an argument.
            var bookmarks = await _bookmarkQuery.GetAsync(await _authService.GetTokenAsync());
            var getBookmarksPerUser = bookmarks.Bookmark.GetBooksmarksPerUser;
            // Cleared on every fetch, so an empty server result leaves the page empty even though
            // the stored copy is kept.
            _bookmarks.Clear();
            if (getBookmarksPerUser.Count > 0)
            {
                // Each server entry becomes a Bookmark built from its id, its page title, its
                // page's content group id and its page id.
                getBookmarksPerUser.ForEach(bookmark => _bookmarks.Add(new Bookmark(bookmark.Id, bookmark.ContentPage.title, bookmark.ContentPage.contentGroup.id, bookmark.ContentPage.id)));
                await _storageService.SaveAsyncAsJson("BookmarksNew", _bookmarks);
            }
            IsBusy = false;
        }

        private void LoadModules()
        {
            Task.Run(async () =>
            {
                IsBusy = true;
                // A cached module list skips the network and the recommendation marking entirely.
                var modules = (List<Group>)await _storageService.Get<List<Group>>("MODULES");
                if (modules != null)
                {
                    _modulesItems = modules;
                }
                else
                {
                    var userFlowResponse = await _getUserFlowQueries.Get(7, await _authService.GetTokenAsync());
                    // Steps are put in ascending Sort order before being grouped into modules.
                    var steps = userFlowResponse.UserFlow.GetUserFlow.UserFlowSteps.OrderBy(g => g.Sort).ToList();
                    var groups = new Groups(steps ?? new List<Content.ZALRANEX.DTOs.UserFlowStep>());
                    _modulesItems = groups.Modules;
                    var profile = (Profile)await _storageService.Get<Profile>("profile");
                    // Marks each grouped module whose Id matches a module in the stored profile,
                    // so recommendations reflect the profile at the time of the first load.
                    foreach (var mType in profile.Modules)
                    {
                        var index = _modulesItems.FindIndex(m => m.Id == mType.Id);
                        // Profile modules with no matching group are ignored.
                        if (index != -1)
                        {
                            _modulesItems[index].IsRecommended = true;
                        }
                    }
                    // Saved so that later constructions of this view model take the cached branch.
                    await _storageService.SaveAsyncAsJson("MODULES", _modulesItems);
                }
                IsBusy = false;
            });
        }
        public ObservableCollection<Bookmark> Bookmarks
        {
            get { return _bookmarks; }
            set { SetProperty(ref _bookmarks, value); }
        }

        private bool CanNavigate()
        {
            return !processingNavigation;
        }

        public Bookmark SelectedBookmark
        {
            // Always reads back as null, so any binding that reads this property sees no
            // selection.
            get { return null; }
            set
            {
                SetProperty(ref _selectedBookmark, value);
                if (_selectedBookmark != null && CanNavigate())
                {
                    // Gives the diary page the module list along with the bookmark itself.
                    _selectedBookmark.ModulesItems = _modulesItems;
                    var navigationParams = new NavigationParameters
                    {
                        { "SelectedBookmark", _selectedBookmark }
                    };
                    processingNavigation = true;
                    // Resets the navigation stack to the tabbed page with the diary tab selected.
                    _navigationService.NavigateAsync($"/MainTabbedPage?selectedTab=DiaryPage", navigationParams, null, false);
                    processingNavigation = false;
                }
            }
        }
    }
}
