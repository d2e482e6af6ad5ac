/*
 * Drives a paged module reader. It takes a content group from the navigation parameters and loads
 * that group's content pages, either from local storage or from a remote query that numbers them
 * depth-first. It then shows one page's sections at a time as view items. The forward and back
 * commands move a zero-based page index while ProgressCount holds the one-based position. Each
 * move saves page status and the last viewed page under CONTENT_PAGES_OF-{id} and MODULES. Module
 * and page tracking ids come from the user flow service on background tasks, answers and
 * in-content links arrive through MessagingCenter subscriptions, and the class also toggles
 * bookmarks and draws a popup progress map with an animated avatar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MeldeNo.Content.ZALRANEX.Models;
using MeldeNo.Content.ZALRANEX.Services;
using MeldeNo.Content.ZALRANEX.Services.Queries;
using MeldeNo.Models;
using MeldeNo.Services;
using MeldeNo.Utilities;
using MeldeNo.Views;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Syncfusion.XForms.PopupLayout;
using FFImageLoading;
using FFImageLoading.Cache;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Threading.Tasks;
using MeldeNo.ViewRenderers;
using System.Windows.Input;
using Xamarin.Forms.Markup;
using MeldeNo.Content.ZALRANEX.Services.Mutations;
using MeldeNo.Content.ZALRANEX.Services.Queries.Bookmarks;
using MeldeNo.Content.ZALRANEX.Services.Mutations.Bookmarks;
using MeldeNo.Content.ZALRANEX.Helpers;
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using MeldeNo.Content.ZALRANEX.DTOs;
using Bookmark = MeldeNo.Models.Bookmark;

namespace MeldeNo.ViewModels
{
    public class ModulesPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IStorageService _storageService;
        private readonly IContentSnippetQueries _contentSnippetQueries;
        private readonly IContentPagesQueries _contentPagesQueries;
        private readonly IUserFlowService _userFlowService;
        private readonly IUserAppDataService _userAppDataService;
        /// <summary>
        /// Created directly in the constructor rather than injected, as are the other query and
        /// mutation objects below.
        /// </summary>
        private readonly IGetUserBookmarks _bookmarkQuery;
        private readonly IBookmarkMutation _bookmarkMutation;
        /// <summary>
        /// Every module the user can reach from here. SaveModuleProgress writes the current group
        /// back into this list and stores the whole list under MODULES, and HandleLink looks up
        /// other groups in it by Url.
        /// </summary>
        private ObservableCollection<Group> _modulesItems;
        /// <summary>
        /// In-memory copy of the list stored under BookmarksNew. LoadBookmarks replaces it only
        /// when storage returns a list, and HandleBookmark adds to or removes from it and writes it
        /// back.
        /// </summary>
        private List<Bookmark> _bookmarks;
        private readonly IAuthService _authService;

        /// <summary>
        /// Id of the page whose sections are shown. LoadSnippets sets it, and it is sent with every
        /// answer and with page tracking; while it is zero no page tracking starts.
        /// </summary>
        private int _contentPageId;
        /// <summary>
        /// Starts as the group's own ModuleTrackingId and may later be replaced by the id returned
        /// from StartTrackingModule. While it is zero, page tracking is skipped.
        /// </summary>
        private int _moduleTrackingId;
        /// <summary>
        /// Set by StartTrackingPage; EndTrackingPage only calls the service when this is nonzero.
        /// </summary>
        private int _pageTrackingId;
        AppSnippet appSnippet;


        private ObservableCollection<ViewItem> _viewItems;
        public ObservableCollection<ViewItem> ViewItems
        {
            get { return _viewItems; }
            set => SetProperty(ref _viewItems, value);
        }

        private ObservableCollection<Snippet> _snippets;

        public ObservableCollection<Snippet> Snippets
        {
            get { return _snippets; }
            set => SetProperty(ref _snippets, value);
        }

        private ViewItem _selectedSnippet;

        public ViewItem SelectedSnippet
        {
            get => _selectedSnippet;
            set => SetProperty(ref _selectedSnippet, value);
        }

        private string _contentTitle;

        public string ContentTitle
        {
            get => _contentTitle;
            set => SetProperty(ref _contentTitle, value);
        }

        private bool _isModuleComplete;

        public bool IsModuleComplete
        {
            get => _isModuleComplete;
            set => SetProperty(ref _isModuleComplete, value);
        }

        private bool _showCompleteButton;

        public bool ShowCompleteButton
        {
            get => _showCompleteButton;
            set => SetProperty(ref _showCompleteButton, value);
        }

        /// <summary>
        /// Zero-based position that matches SearchContentPage.index. Wherever navigation finishes,
        /// Model.ProgressCount is this value plus one.
        /// </summary>
        public int contentPageIndex { get; set; }

        public DelegateCommand GoNextCommand { get; private set; }
        public DelegateCommand GoPreviousCommand { get; private set; }
        public DelegateCommand CompleteModuleCommand { get; private set; }

        /// <summary>
        /// Holds the current group, its page list, the progress counters and the image names for
        /// the navigation buttons, which the methods below keep consistent.
        /// </summary>
        public ModulesPageModel Model { get; set; }


        /// <summary>
        /// Stores the injected services, builds the commands and registers the MessagingCenter
        /// handlers. OnNavigatedFrom removes those handlers again.
        /// </summary>
        public ModulesPageViewModel(INavigationService navigationService,
                                    IPageDialogService dialogService, IAuthService authService,
                                    IStorageService storageService, IUserFlowService userFlowService, IUserAppDataService userAppDataService) : base(navigationService)
        {
            Title = "Module";
            Model = new ModulesPageModel();
            _navigationService = navigationService;
            _dialogService = dialogService;
            _authService = authService;
            _storageService = storageService;
            _userFlowService = userFlowService;
            _userAppDataService = userAppDataService;
            _contentSnippetQueries = new ContentSectionQueries();
            _contentPagesQueries = new ContentPagesQueries();
            _bookmarkQuery = new GetUserBookmarks();
            _bookmarkMutation = new BookmarkMutation();
            ViewItems = new ObservableCollection<ViewItem>();
            _modulesItems = new ObservableCollection<Group>();
            _bookmarks = new List<Bookmark>();
            // Any exception from HandleBookmark, including a failed server call, ends up as a
            // generic alert instead of escaping the command.
            BookmarkCommand = new DelegateCommand(async () =>
            {
                try
                {
                    await HandleBookmark();
                }
                catch (Exception)
                {
                    await _dialogService.DisplayAlertAsync(null, Constants.SOMETHING_WENT_WRONG, "Ok");
                }
            });
            MapCommand = new DelegateCommand(() =>
            {
                ShowMap();
            });
            GoNextCommand = new DelegateCommand(async () => { await GoNext(); });
            GoPreviousCommand = new DelegateCommand(async () => { await GoPrevious(); });
            CompleteModuleCommand = new DelegateCommand(async () => { await CompleteModule(); });
            // Placeholder so that ContentGroup is never null before OnNavigatingTo supplies the
            // real group.
            Model.ContentGroup = new Group();

            // QuestionSnippetProcessors publishes answers under "Answer"; each one is saved
            // against the current page id and module tracking id.
            MessagingCenter.Subscribe<QuestionSnippetProcessors, AnswerPayload>(this, "Answer", async (sender, data) =>
            {
                await SaveAnswerAsync(data);
            });

            HandleInternalLinks();

        }

        /// <summary>
        /// Completes the module and navigates back. Marking and saving happen only the first time
        /// the module is completed. Any exception ends the method silently, which also skips the
        /// navigation back.
        /// </summary>
        private async Task CompleteModule()
        {
            try
            {
                // Has to run before IsCompleted is set, because MakePreviousViewed does nothing
                // for a completed group.
                MakePreviousViewed(contentPageIndex);

                if (!Model.ContentGroup.IsCompleted)
                {
                    Model.ContentGroup.IsCompleted = true;
                    IsModuleComplete = true;
                    // Passes the index one past the current page. On the last of 5 pages the index
                    // 4 becomes 5, which is not below Count 5, so SaveModuleProgress keeps the
                    // LastViewedPageId just set above and only stores the modules list.
                    await SaveModuleProgress(this.contentPageIndex + 1);
                    await _userFlowService.EndModuleTrackingAsync(_moduleTrackingId);
                }
                await _navigationService.GoBackAsync();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the page with the given index as selected and viewed and records its id as the
        /// group's last viewed page. A completed group is left untouched, so its saved state stays
        /// as it was. Expects a page with that index to exist.
        /// </summary>
        private void MakePreviousViewed(int pageIndex)
        {
            if (Model.ContentGroup.IsCompleted)
            {
                return;
            }
            var page = Model.SearchContentPages.FirstOrDefault(p => p.index == pageIndex);
            var indexToChange = Model.SearchContentPages.IndexOf(page);

            Model.SearchContentPages[indexToChange].pageStatus.selected = true;
            Model.SearchContentPages[indexToChange].pageStatus.viewed = true;

            Model.ContentGroup.LastViewedPageId = page.id;

        }

        /// <summary>
        /// The HTML text renderer and the snippet processor both publish "Link" messages. Both go
        /// to HandleLink, and any error from handling a link is discarded.
        /// </summary>
        private void HandleInternalLinks()
        {
           MessagingCenter.Subscribe<HtmlTextRenderer, string>(this, "Link", async (sender, data) =>
           {
               try
               {
                   await HandleLink(data);
               }
               catch(Exception)
               {
               }
            
            });

            MessagingCenter.Subscribe<SnippetProcessor, string>(this, "Link", async (sender, data) =>
            {
                try
                {
                    await HandleLink(data);
                }
                catch (Exception)
                {
                }

            });
        }

        /// <summary>
        /// Ends page tracking and returns the updated group to the previous page under
        /// "UpdatedModule". Removes the three subscriptions made in the constructor so that later
        /// messages no longer reach this instance.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
            EndTrackingPage();
            parameters.Add("UpdatedModule", Model.ContentGroup);
            MessagingCenter.Unsubscribe<HtmlTextRenderer, string>(this, "Link");
            MessagingCenter.Unsubscribe<SnippetProcessor, string>(this, "Link");
            MessagingCenter.Unsubscribe<QuestionSnippetProcessors, AnswerPayload>(this, "Answer");

        }

        private async Task HandleLink(string data)
        {
            // Longer delimiters are listed first and empty entries are dropped, so any run of
            // slashes acts as a single separator.
            string[] delimiterChars = { "///", "//", "/" };
            var path = data.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            if (path[1] == "tab")
            {
                var page = path[path.Length - 1];
                await NavigateToTab(page);
            }

            if (path[1] == "page")
            {
                var page = path[path.Length - 1];
                var pushPage = string.Empty;
                if (page == "goToList")
                {
                    pushPage = "PushBookmarkFromLink";
                }
                else if (page == "emergency")
                {
                    pushPage = "PushEmergencyPage";
                }

                // The chosen name is passed as a parameter set to true while navigating to the
                // menu tab of the main tabbed page.
                var param = new NavigationParameters();
                param.Add(pushPage, true);
                await _navigationService.NavigateAsync("/MainTabbedPage?selectedTab=MenuPage", param);

            }

            // Only links whose second and last segments are both goBack are treated as a back
            // navigation.
            if (path[1] == "goBack" && path[path.Length - 1] == "goBack")
            {

                await _navigationService.GoBackAsync();

            }

            else if (path[1] == "content")
            {
                var groupUrl = path[2];
                var pageUrl = path[3];
                // Same group: the page list is already loaded, so only the index, the counters and
                // the snippets change.
                if (groupUrl == Model.ContentGroup.Url)
                {
                    var page = Model.SearchContentPages.FirstOrDefault(p => IsPageUrlMatched(p.url, pageUrl));

                    // The page lookup uses only the last URL segment, through IsPageUrlMatched, so
                    // the linked page must exist in the loaded list.
                    contentPageIndex = page.index;

                    Model.ProgressCount = contentPageIndex + 1;
                    UpdateNavIcons();
                    ManageCompleteButtonVisibility();
                    await LoadSnippets(page.index);
                }
                else
                {
                    // Another group: it replaces the current one, taking its tracking id and
                    // completion state from the modules list.
                    Model.ContentGroup = _modulesItems.FirstOrDefault(m => m.Url == groupUrl);
                    Title = Model.ContentGroup.Title;

                    _moduleTrackingId = Model.ContentGroup.ModuleTrackingId;
                    IsModuleComplete = Model.ContentGroup.IsCompleted;

                    // LoadPages always queries the server, and the index that
                    // InitialisePageIndexAndCount sets inside it is then replaced by the linked
                    // page's index.
                    await LoadPages();
                    var page = Model.SearchContentPages.FirstOrDefault(p => IsPageUrlMatched(p.url, pageUrl));
                    contentPageIndex = page.index;

                    // Execute does not wait for the asynchronous load, so the counters and icons
                    // below are updated while the snippets may still be loading.
                    LoadPageContent.Execute(null);
                    Model.ProgressCount = contentPageIndex + 1;
                    UpdateNavIcons();
                    ManageCompleteButtonVisibility();
                }


            }
        }

        /// <summary>
        /// Compares only the last path segments, so "/a/b/welcome" matches "welcome".
        /// </summary>
        private bool IsPageUrlMatched(string pageUrl, string linkUrl)
        {
            string[] delimiterChars = { "///", "//", "/" };
            var pagePath = pageUrl.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            var path = linkUrl.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            return pagePath[pagePath.Length - 1] == path[path.Length - 1];
        }

        /// <summary>
        /// Maps a link name to a tab of the main tabbed page; unknown names do nothing.
        /// </summary>
        private async Task NavigateToTab(string page)
        {
            var tabbedPage = "/MainTabbedPage";
            switch (page)
            {
                case "diary":
                    await _navigationService.NavigateAsync($"{tabbedPage}?selectedTab=DiaryPage");
                    break;
                case "progress":
                    await _navigationService.NavigateAsync($"{tabbedPage}?selectedTab=ProgressPage");
                    break;
                case "goals":
                    await _navigationService.NavigateAsync($"{tabbedPage}?selectedTab=GoalsPage");
                    break;
                case "rewards":
                    await _navigationService.NavigateAsync($"{tabbedPage}?selectedTab=RewardsPage");
                    break;
                case "menu":
                    await _navigationService.NavigateAsync($"{tabbedPage}?selectedTab=MenuPage");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the progress map in a popup. The map has one row per page plus one, and the avatar
        /// is placed in the middle column at row ProgressCount minus one. After a short delay it is
        /// animated by AnimateAvatarMovement.
        /// </summary>
        private async void ShowMap()
        {
            var profile = (Profile)await _storageService.Get<Profile>("profile");
            var selectedAvatar = Constants.Avatars().FirstOrDefault(a => a.EAvatar == profile.EAvatar);

            // With 5 pages this gives 6 rows: row 0 holds the module image and row 5 the award.
            var rows = Model.ProgressTotal + 1;
            var map = CreateGridMap(rows).Padding(5, 10);
            var gap = DeviceInfo.Platform == DevicePlatform.iOS ? 45 : 45;

            var popupLayout = new SfPopupLayout();
            var dataTemplate = CreatePopupDataTemplate(popupLayout, map);
            // The popup's height is the device height minus the gap.
            popupLayout.PopupView.HeightRequest = DORRARIODeviceInfo.GetDeviceHeight() - gap;
            popupLayout.PopupView.BackgroundColor = Color.WhiteSmoke;
            popupLayout.PopupView.PopupStyle.CornerRadius = 0;

            popupLayout.PopupView.ContentTemplate = dataTemplate;
            popupLayout.PopupView.AnimationMode = AnimationMode.SlideOnRight;
            popupLayout.PopupView.ShowFooter = false;
            popupLayout.PopupView.ShowHeader = false;

            var popupTop = DORRARIODeviceInfo.IsSmall() ? 100 : 120;
            var popupStart = DeviceInfo.Platform == DevicePlatform.iOS ? 75 : 45;

            popupLayout.Show(popupTop, popupStart);


            var runner = CreateFlagImage(selectedAvatar.ImageThumbnailSource, 0).Start();

            var currentRow = Model.ProgressCount;
            // isOnLeft is true for an odd ProgressCount, and in that case the avatar is aligned to
            // the end of its cell.
            var isOnLeft = currentRow % 2 != 0;

            if (isOnLeft)
            {
                runner.End();
            }

            // On the first page, centring replaces any alignment set above.
            if (Model.ProgressCount == 1)
            {
                runner.Center();
            }
            // Places the avatar in column 1 at row ProgressCount minus one.
            map.Children.Add(runner, 1, currentRow - 1);

            //Added delay for the map to be ready before playing the animation
            await Task.Delay(500);
            await AnimateAvatarMovement(runner, isOnLeft);

        }

        /// <summary>
        /// Toggles the bookmark for the current page. A bookmark is looked up by group id and page
        /// id: if none exists, one is inserted on the server and the returned id is stored locally;
        /// otherwise it is deleted on the server by page id and removed locally. The server call
        /// comes first, so if it throws, the local list and IsBookmarked stay unchanged.
        /// </summary>
        private async Task HandleBookmark()
        {
            // With no pages loaded there is no page to bookmark.
            if (Model.SearchContentPages.Count == 0)
            {
                return;
            }
            var page = Model.SearchContentPages.FirstOrDefault(p => p.index == contentPageIndex);

            var bm = _bookmarks.FirstOrDefault(b => b.ContentGroupId == Model.ContentGroup.Id
                           && b.ContentPageId == page.id);
            if (bm == null)
            {
                var result = await _bookmarkMutation.InsertAsync(page.id, await _authService.GetTokenAsync());
                _bookmarks.Add(new Bookmark(result.id, page.title, Model.ContentGroup.Id, page.id));
                // The key is the one LoadBookmarks reads, so the change survives reloading a page.
                await _storageService.SaveAsyncAsJson("BookmarksNew", _bookmarks);
                IsBookmarked = true;
            }
            else
            {
                await _bookmarkMutation.DeleteAsync(page.id, await _authService.GetTokenAsync());
                _bookmarks.Remove(bm);
                await _storageService.SaveAsyncAsJson("BookmarksNew", _bookmarks);
                IsBookmarked = false;
            }
        }

        /// <summary>
        /// Picks the mutation by the question's configuration type name. Text answers are skipped
        /// when empty, radio answers send Number, checkbox answers send CheckBoxAnswers, and any
        /// other type is ignored. Each answer carries the current page id and module tracking id,
        /// and a failure shows an alert.
        /// </summary>
        private async Task SaveAnswerAsync(AnswerPayload data)
        {
            try
            {
                var authToken = await _authService.GetTokenAsync();

                // Construct the answer mutation and input model
                switch (data.QuestionSnippet.configuration.__typename)
                {
                    case "SingleText":
                        if (string.IsNullOrEmpty(data.Text))
                        {
                            return;
                        }

                        await new SingleAnswerMutation().InsertAsync(
                            data.Text, data.QuestionSnippet.id, _contentPageId, _moduleTrackingId, authToken
                        );
                        break;
                    case "MultiText":
                        if (string.IsNullOrEmpty(data.Text))
                        {
                            return;
                        }

                        await new MultiAnswerMutation().InsertAsync(
                            data.Text, data.QuestionSnippet.id, _contentPageId, _moduleTrackingId, authToken
                        );
                        break;
                    case "Radio":
                        await new RadioAnswerMutation().InsertAsync(
                            data.Number, data.QuestionSnippet.id, _contentPageId, _moduleTrackingId, authToken
                        );
                        break;

                    case "Checkbox":
                        await new CheckboxAnswerMutation().InsertAsync(
                            data.CheckBoxAnswers, data.QuestionSnippet.id, _contentPageId, _moduleTrackingId, authToken
                        );
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                await _dialogService.DisplayAlertAsync(null, "Your answer could not be saved, please try again later", "Ok");
            }


        }

        /// <summary>
        /// Handles three parameter keys. "Module" opens a group and starts loading its pages,
        /// "Modules" supplies the list used for saving and links, and "SelectedBookmark" opens the
        /// bookmarked page inside its group, with that work posted to the main thread.
        /// </summary>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Module"))
            {
                Model.ContentGroup = (Group)parameters["Module"];
                Title = Model.ContentGroup.Title;

                _moduleTrackingId = Model.ContentGroup.ModuleTrackingId;
                IsModuleComplete = Model.ContentGroup.IsCompleted;
                // Stores the group's existing tracking id first. StartTrackingModule may then
                // replace both the field and the stored value once the service returns.
                SaveModuleTrackingIdOnLocalStorage();
                StartTrackingModule();
                // Execute starts the page list load without waiting for it.
                LoadPageList.Execute(null);
            }
            if (parameters.ContainsKey("Modules"))
            {
                _modulesItems = (ObservableCollection<Group>)parameters["Modules"];
            }
            if (parameters.ContainsKey("SelectedBookmark"))
            {
                var bookmark = (Bookmark)parameters["SelectedBookmark"];
                // A bookmark carries its own modules list, which replaces any list set before.
                _modulesItems = new ObservableCollection<Group>(bookmark.ModulesItems);

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Model.ContentGroup = _modulesItems.FirstOrDefault(m => m.Id == bookmark.ContentGroupId);
                    Title = Model.ContentGroup.Title;

                    _moduleTrackingId = Model.ContentGroup.ModuleTrackingId;
                    IsModuleComplete = Model.ContentGroup.IsCompleted;

                    // Uses the cached page list when there is one, so page indexes come from the
                    // cached data.
                    await GetContentPages();
                    var page = Model.SearchContentPages.FirstOrDefault(p => p.id == bookmark.ContentPageId);
                    contentPageIndex = page.index;
                    await LoadSnippets(contentPageIndex);
                    Model.ProgressCount = contentPageIndex + 1;
                    ManageCompleteButtonVisibility();
                    UpdateNavIcons();
                });
            }
        }

        /// <summary>
        /// Runs on a background task that is not awaited.
        /// </summary>
        private void SaveModuleTrackingIdOnLocalStorage()
        {
            Task.Run(async () => await _storageService.SaveAsync("moduleTrackingId", _moduleTrackingId.ToString()));
        }

        /// <summary>
        /// Only incomplete modules get a new tracking id. The new id replaces the field that later
        /// page tracking and answers use.
        /// </summary>
        private void StartTrackingModule()
        {
            if (!Model.ContentGroup.IsCompleted)
            {
                Task.Run(async () =>
                {
                    _moduleTrackingId = await _userFlowService.StartModuleTrackingAsync(Model.ContentGroup.UserFlowStepId);
                    await _storageService.SaveAsync("moduleTrackingId", _moduleTrackingId.ToString());
                });
            }

        }

        private void EndTrackingModule()
        {
            if (!Model.ContentGroup.IsCompleted)
            {
                Task.Run(async () =>
                {
                    if (_moduleTrackingId != 0)
                    {
                        await _userFlowService.EndModuleTrackingAsync(_moduleTrackingId);
                    }
                });
            }
        }

        /// <summary>
        /// Runs only when both a module tracking id and a page id are known, and keeps the returned
        /// id for EndTrackingPage.
        /// </summary>
        private void StartTrackingPage()
        {
            Task.Run(async () =>
            {
                if (_moduleTrackingId != 0 && _contentPageId != 0)
                {
                    _pageTrackingId = await _userFlowService.StartPageTracking(_moduleTrackingId, _contentPageId);
                }
            });
        }

        private void EndTrackingPage()
        {
            Task.Run(async () =>
            {
                if (_pageTrackingId != 0)
                {
                    await _userFlowService.EndPageTrackingAsync(_pageTrackingId);
                }
            });
        }

        /// <summary>
        /// Cached pages stored under the group id are used as they are, with their stored indexes
        /// and statuses, and the total is the cached count. Without a cache the pages are fetched
        /// from the server.
        /// </summary>
        private async Task GetContentPages()
        {
            var pages = (List<SearchContentPage>)await _storageService.Get<List<SearchContentPage>>($"CONTENT_PAGES_OF-{Model.ContentGroup.Id}");
            if (pages != null)
            {
                Model.SearchContentPages = pages;
                Model.ProgressTotal = pages.Count;
                InitialisePageIndexAndCount();
                UpdateNavIcons();

            }
            else
            {
                await LoadPages();

            }

        }

        /// <summary>
        /// Runs on a background task. When storage has a list, it replaces _bookmarks and sets
        /// IsBookmarked by page id alone. When storage has nothing, both stay as they were.
        /// </summary>
        private void LoadBookmarks(SearchContentPage page)
        {
            Task.Run(async () =>
            {
                var bookmarks = await _storageService.Get<List<Bookmark>>("BookmarksNew");
                if (bookmarks == null)
                {
                    return;
                }
                _bookmarks = (List<Bookmark>)bookmarks;
                if (_bookmarks.Any(b => b.ContentPageId == page.id))
                {
                    IsBookmarked = true;
                }
                else
                {
                    IsBookmarked = false;
                }
            });
        }

        /// <summary>
        /// On the first page: the left arrow is inactive, and the right arrow is active only when
        /// there is more than one page.
        /// </summary>
        private void InitialiseNavIcons()
        {
            Model.LeftButtonImageSource = "ic_left_inactive.png";
            Model.RightButtonImageSource = Model.ProgressTotal > 1 ? "ic_right_active.png" : "ic_right_inactive.png";
        }

        /// <summary>
        /// Ends page tracking, marks the current page viewed and saves statuses before checking
        /// bounds, so on the last page the statuses are still saved. For 3 pages at index 2, the
        /// target 3 is not below 3 and the method returns. Otherwise it points the last viewed page
        /// at the target, updates the counters, loads the snippets and only then moves the index.
        /// </summary>
        private async Task GoNext()
        {
            EndTrackingPage();
            MakePreviousViewed(this.contentPageIndex);
            await SaveContentPageStatus();

            var indexToFind = contentPageIndex + 1;
            if (indexToFind >= Model.ProgressTotal)
                return;

            await SaveModuleProgress(indexToFind);

            IncrementCount();
            ManageCompleteButtonVisibility();
            await LoadSnippets(indexToFind);
            this.contentPageIndex = indexToFind;
        }

        private void ManageCompleteButtonVisibility()
        {
            ShowCompleteButton = IsLastPage();
        }

        /// <summary>
        /// ProgressCount 5 of 5 pages counts as the last page and shows the complete button.
        /// </summary>
        private bool IsLastPage()
        {
            var isLastPage = Model.ProgressCount >= Model.ProgressTotal;
            return isLastPage;
        }

        /// <summary>
        /// Uses the key that GetContentPages reads, so page statuses survive leaving the module.
        /// </summary>
        private async Task SaveContentPageStatus()
        {
            await _storageService.SaveAsyncAsJson($"CONTENT_PAGES_OF-{Model.ContentGroup.Id}", Model.SearchContentPages);
        }

        /// <summary>
        /// Updates LastViewedPageId only when the index names an existing page, then writes the
        /// group back into its slot in the modules list and stores the whole list.
        /// </summary>
        private async Task SaveModuleProgress(int pageIndex)
        {
            if (pageIndex < Model.SearchContentPages.Count)
            {
                Model.ContentGroup.LastViewedPageId = Model.SearchContentPages.FirstOrDefault(p => p.index == pageIndex)?.id;
            }
            var indexToChange = _modulesItems.IndexOf(Model.ContentGroup);
            _modulesItems[indexToChange] = Model.ContentGroup;
            await _storageService.SaveAsyncAsJson("MODULES", _modulesItems);
        }

        /// <summary>
        /// Mirrors GoNext without saving page statuses. At index 0 it returns after ending tracking
        /// and marking the page viewed.
        /// </summary>
        private async Task GoPrevious()
        {
            EndTrackingPage();
            MakePreviousViewed(this.contentPageIndex);
            var indexToFind = contentPageIndex - 1;
            if (indexToFind < 0)
                return;
          
            await SaveModuleProgress(indexToFind);

            DecrementCount();
            ManageCompleteButtonVisibility();
            await LoadSnippets(indexToFind);
            this.contentPageIndex = indexToFind;


        }

        private void IncrementCount()
        {
            Model.ProgressCount++;
            UpdateNavIcons();
        }

        private void DecrementCount()
        {
            Model.ProgressCount--;
            UpdateNavIcons();
        }

        /// <summary>
        /// With 3 pages: count 1 gives an inactive left arrow and an active right arrow, and count
        /// 3 gives an active left arrow and an inactive right arrow.
        /// </summary>
        private void UpdateNavIcons()
        {
            Model.LeftButtonImageSource = Model.ProgressCount == 1 ? "ic_left_inactive.png" : "ic_left_active.png";
            Model.RightButtonImageSource = Model.ProgressCount >= Model.ProgressTotal ? "ic_right_inactive.png" : "ic_right_active.png";
        }

        /// <summary>
        /// Each read returns a new command. It loads the page list, sets the complete button and
        /// then starts loading the current page's content, which clears IsBusy.
        /// </summary>
        public ICommand LoadPageList
        {
            get
            {
                return new Command(async () =>
                {
                           IsBusy = true;
                         await GetContentPages();
                         ManageCompleteButtonVisibility();
                         LoadPageContent.Execute(null);
                       
                });
            }
        }

        /// <summary>
        /// Fetches the pages sorted by their sort value and numbers them through CreateTreeData.
        /// The total is the count of numbered pages, and the starting page comes from
        /// InitialisePageIndexAndCount. An empty result or any exception clears IsBusy and leaves
        /// the model unchanged.
        /// </summary>
        private async Task LoadPages()
        {
            try
            {
                var contentPageResponse = await _contentPagesQueries.GetContentPages(Model.ContentGroup.Id, await _authService.GetTokenAsync());
                var pages = contentPageResponse.contentPage.searchContentPages.OrderBy(c => c.sort).ToList();
                if (pages.Count == 0)
                {
                    this.IsBusy = false;
                    return;
                }
                var (rootNodes, pageChildCount) = CreateTreeData(pages);
                // Only roots and their descendants get numbered, so pages whose parent is not in
                // the list are not counted here.
                Model.ProgressTotal = pageChildCount;
                Model.SearchContentPages = pages;
                InitialisePageIndexAndCount();

                await SaveContentPageStatus();

            }
            catch (Exception)
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Resumes at the group's last viewed page when there is one, marking it viewed and
        /// selected and resetting the total to the page count. If that page is missing the index
        /// falls back to 0. Without a last viewed page, the module starts at index 0 with the
        /// initial arrow icons.
        /// </summary>
        private void InitialisePageIndexAndCount()
        {
            if (Model.ContentGroup.LastViewedPageId != null)
            {
                Model.ProgressTotal = Model.SearchContentPages.Count;

                var pageToSelect = Model.SearchContentPages.FirstOrDefault(p => p.id == Model.ContentGroup.LastViewedPageId);

                if (pageToSelect != null)
                {
                    contentPageIndex = pageToSelect.index;
                    var indx = Model.SearchContentPages.IndexOf(pageToSelect);
                    Model.SearchContentPages[indx].pageStatus.viewed = true;
                    Model.SearchContentPages[indx].pageStatus.selected = true;
                }
                else
                {
                    contentPageIndex = 0;
                }

                Model.ProgressCount = contentPageIndex + 1;

                UpdateNavIcons();
            }
            else
            {
                contentPageIndex = 0;
                Model.ProgressCount = contentPageIndex + 1;
                InitialiseNavIcons();

            }
        }

        /// <summary>
        /// Numbers the pages in depth-first pre-order and returns a tree of copies plus the next
        /// free index, which equals the number of numbered pages. Pages A (root), B (child of A)
        /// and C (root) get 0, 1 and 2, and the count is 3.
        /// </summary>
        private (List<SearchContentPage>, int) CreateTreeData(List<SearchContentPage> contentPages)
        {
            var rootModulesArray = new List<SearchContentPage>();
            int index = 0;


            contentPages.ForEach(p =>
            {
                if (p.parentId.HasValue == false)
                {
                    var child = new SearchContentPage
                    {
                        id = p.id,
                        title = p.title,
                        children = new List<SearchContentPage>(),
                        index = index,
                        pageStatus = new Status()
                        {
                            selected = false,
                            viewed = false
                        }
                    };

                    p.index = index++;
                    // The page and its copy share one Status object, so marking either one as
                    // viewed changes both.
                    p.pageStatus = child.pageStatus;
                    var children = contentPages.FindAll(c => c.parentId == p.id);
                    if (children.Count > 0)
                    {
                        var (pages, currentIndex) = CreateChildNodes(children, contentPages, index);
                        child.children = pages;
                        index = currentIndex;
                    }

                    rootModulesArray.Add(child);
                }
            });

            return (rootModulesArray, index);

        }

        /// <summary>
        /// Numbers children in the same pre-order, recursing into each child's own children.
        /// Numbering continues from the given index, and the next free index is returned to the
        /// caller.
        /// </summary>
        private (List<SearchContentPage>, int) CreateChildNodes(List<SearchContentPage> children, List<SearchContentPage> contentPages, int index)
        {
            var childrenArray = new List<SearchContentPage>();
            children.ForEach(p =>
            {
                if (p.parentId.HasValue)
                {
                    var child = new SearchContentPage
                    {
                        id = p.id,
                        title = p.title,
                        children = new List<SearchContentPage>(),
                        index = index,
                        pageStatus = new Status()
                        {
                            selected = false,
                            viewed = false
                        }
                    };

                    p.index = index++;
                    p.pageStatus = child.pageStatus;
                    var subChildren = contentPages.FindAll(c => c.parentId == p.id);

                    if (subChildren.Count > 0)
                    {
                        var (pages, currentIndex) = CreateChildNodes(subChildren, contentPages, index);
                        child.children = pages;
                        index = currentIndex;
                    }

                    childrenArray.Add(child);
                }

            });

            return (childrenArray, index);
        }

        /// <summary>
        /// Does nothing until pages are loaded; otherwise loads the sections for the current index.
        /// </summary>
        public ICommand LoadPageContent
        {
            get
            {
                return new Command(async () =>
                {

                    if (Model.SearchContentPages == null || Model.SearchContentPages.Count == 0)
                    {
                        return;
                    }

                    IsBusy = true;
                    try
                    {
                        await LoadSnippets(contentPageIndex);
                    }
                    catch (Exception)
                    {
                        IsBusy = false;
                    }

                });
            }

        }

        /// <summary>
        /// Clears the shown items, forces a garbage collection and clears all FFImageLoading
        /// caches. It then finds the page by index, starts the bookmark check, and queries the
        /// page's sections using the module tracking id. The sections are turned into view items
        /// through ContainersRenderer, and page tracking starts. With no sections the list stays
        /// empty and no tracking starts; any exception only clears IsBusy.
        /// </summary>
        private async Task LoadSnippets(int pageIndex)
        {
            IsBusy = true;
            if (ViewItems.Count != 0)
            {
                ViewItems.Clear();
            }
            GC.Collect();
            // Blocks the calling thread until pending finalizers have run.
            GC.WaitForPendingFinalizers();

            // CacheType.All clears both the memory and the disk image caches.
            await ImageService.Instance.InvalidateCacheAsync(CacheType.All);
            try
            {
                var page = Model.SearchContentPages.FirstOrDefault(p => p.index == pageIndex);

                LoadBookmarks(page);

                ContentTitle = page.title;
                _contentPageId = page.id;

                var sectionResponse = await _contentSnippetQueries.GetContentSections(page.id, _moduleTrackingId, await _authService.GetTokenAsync());
                var sectionsData = sectionResponse.contentSection.searchContentSections;
                if (sectionsData.Count == 0)
                {
                    this.IsBusy = false;
                    return;
                }
                var items = new List<ViewItem>();
                var containersRenderer = new ContainersRenderer(items);
                containersRenderer.PopulateWith(sectionsData);
                ViewItems = new ObservableCollection<ViewItem>(items);
                RaisePropertyChanged(nameof(ViewItems));
                // Page tracking starts only after a page with sections has been rendered.
                StartTrackingPage();
                IsBusy = false;

            }
            catch (Exception)
            {
                IsBusy = false;
            }
        }




        /// <summary>
        /// Each time the template is used it builds a scroll view that stacks the background, the
        /// map and the close button in one grid. The same map instance is used every time.
        /// </summary>
        private static DataTemplate CreatePopupDataTemplate(SfPopupLayout popupLayout, Grid map)
        {
            return new DataTemplate(() =>
            {
                var scrollView = new ScrollView();
                var grid = new Grid().FillExpand();
                var closeButton = AddPopupCloseButton(popupLayout);

                grid.Children.Add(GetBackgroundImage());
                grid.Children.Add(map);
                grid.Children.Add(closeButton);
                scrollView.Content = grid;
                return scrollView;
            });
        }


        /// <summary>
        /// The close button both closes and hides the popup. Its height depends on the platform.
        /// </summary>
        private static ImageButton AddPopupCloseButton(SfPopupLayout popupLayout)
        {
            var closeImage = new ImageButton
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.Transparent,
                HeightRequest = DeviceInfo.Platform == DevicePlatform.iOS ? 35 : 25,
                Aspect = Aspect.AspectFit,
                Source = "cross",
                Margin = new Thickness(0, 10, 15, 0)
            };

            closeImage.Clicked += (sender, e) =>
            {
                popupLayout.IsOpen = false;
                popupLayout.IsVisible = false;

            };

            return closeImage;
        }

        /// <summary>
        /// Moves the avatar 50 units down over 800 ms. The first page moves 70 units left. On the
        /// last page, or on other pages, it moves 70 or 145 units left when isOnLeft is true,
        /// otherwise right. Because the first case is checked first, a single-page module uses it.
        /// </summary>
        private async Task AnimateAvatarMovement(Image runner, bool isOnLeft)
        {
            switch (Model.ProgressCount)
            {
                case 1:
                    await runner.TranslateTo(-70, 50, 800);
                    break;
                case var _ when Model.ProgressCount == Model.ProgressTotal:
                    if (isOnLeft)
                        await runner.TranslateTo(-70, 50, 800);
                    else
                        await runner.TranslateTo(70, 50, 800);
                    break;

                default:
                    if (isOnLeft)
                        await runner.TranslateTo(-145, 50, 800);
                    else
                        await runner.TranslateTo(145, 50, 800);
                    break;
            }
        }

        /// <summary>
        /// Background image that fills the popup's grid behind the map.
        /// </summary>
        private static Image GetBackgroundImage()
        {
            var image = new Image()
            {
                Aspect = Aspect.AspectFill,
                Source = "background"
            }.FillExpand();

            return image;
        }

        /// <summary>
        /// The default negative top margin shifts a flag 15 units up from its row.
        /// </summary>
        private static Image CreateFlagImage(string image, double marginTop = -15)
        {
            var flag = new Image()
            {
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 50,
                Aspect = Aspect.AspectFit,
                Source = image,
                Margin = new Thickness(0, marginTop, 0, 0),
                BackgroundColor = Color.Transparent,
            };

            return flag;
        }

        /// <summary>
        /// Three columns in a 1:4:1 ratio with 50-unit rows that overlap by 2. Each interior row
        /// gets a path segment in the middle column and a flag in an outer column: the left column
        /// for odd rows and the right column for even rows. With 6 rows, rows 1 and 3 are on the
        /// left and rows 2 and 4 on the right.
        /// </summary>
        private Grid CreateGridMap(int rows)
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = -2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                Padding = 0,
                Margin = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(4, GridUnitType.Star)},
                    new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)}
                }
            };

            for (int index = 1; index <= rows; index++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = 50 });
            }

            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    if (column == 0 && row % 2 != 0 && row != 0 && row != rows - 1)
                    {
                        CreateLeftSideMap(grid, row, column);
                    }
                    else if (column == 2 && row != 0 && row != rows - 1 && row % 2 == 0)
                    {
                        CreateRightSideMap(grid, row, column);
                    }
                }
            }

            // The first row shows the module's image and the last row the silver award.
            grid.Children.Add(CreateFlagImage(Model.ContentGroup.ImageUri, 0).Center(), 1, 0);
            grid.Children.Add(CreateFlagImage("ic_award_silver", 0).Center(), 1, rows - 1);
            return grid;
        }

        /// <summary>
        /// The path is end-aligned and mirrored. The flag goes at the start of the right column and
        /// is mirrored unless it is the purple one.
        /// </summary>
        private void CreateRightSideMap(Grid grid, int row, int col)
        {
            var pathLeft = CreatePathImage().End().Margins(0, 0, 5, 0);
            pathLeft.RotationY = 180;
            grid.Children.Add(pathLeft, 1, row);

            var flagName = GetFlagName(row);

            var image = CreateFlagImage(flagName);
            if (flagName != purpleFlag)
            {
                image.RotationY = 180;
            }

            grid.Children.Add(image.Start(), col, row);
        }

        /// <summary>
        /// The path is start-aligned and not mirrored. The flag goes at the end of the left column
        /// and is mirrored only when it is the purple one.
        /// </summary>
        private void CreateLeftSideMap(Grid grid, int row, int col)
        {
            var pathRight = CreatePathImage().Start().Margins(5, 0, 0, 0);
            grid.Children.Add(pathRight, 1, row);

            var flagName = GetFlagName(row);

            var image = CreateFlagImage(flagName);
            if (flagName == purpleFlag)
            {
                image.RotationY = 180;
            }

            grid.Children.Add(image.End(), col, row);
        }

        private static Image CreatePathImage()
        {
            var pathLeft = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 50,
                Aspect = Aspect.Fill,
                Source = "path_left",
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = Color.Transparent,
            };

            return pathLeft;

        }

        /// <summary>
        /// Image source names for flags behind, at and ahead of the current page.
        /// </summary>
        private readonly string greenFlag = "flag_green";
        private readonly string purpleFlag = "flag_purple";
        private readonly string yellowFlag = "flag_yellow";
        /// <summary>
        /// Chooses a flag by comparing the row with ProgressCount. For ProgressCount 3, rows 1 and
        /// 2 are green, row 3 is purple and row 4 is yellow.
        /// </summary>
        private string GetFlagName(int row)
        {
            if (row == Model.ProgressCount)
            {
                return purpleFlag;
            }
            if (row > Model.ProgressCount)
            {
                return yellowFlag;
            }
            return greenFlag;
        }
    }
}
