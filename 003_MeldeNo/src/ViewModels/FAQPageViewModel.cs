/*
 * Loads FAQ content for a fixed content page from a remote query, turns its sections into view
 * items and offers a command that starts an email to a support address. Each navigation to the
 * page runs LoadPage, which schedules LoadSnippets on the main thread. LoadSnippets clears the
 * current items, fetches sections with an auth token, builds items through ContainersRenderer and
 * replaces the collection. IsBusy is set while loading and cleared on every exit path, including
 * errors, which are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Services.Queries;
using MeldeNo.Services;
using MeldeNo.Utilities;
using MeldeNo.ViewRenderers;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class FAQPageViewModel : AppBasePageViewModel
    {
        private readonly IAuthService _authService;
        private readonly IContentSnippetQueries _contentSnippetQueries;
        private EmailHelper _emailHelper { get; set; }
        /// <summary>
        /// Holds the single recipient added in the constructor, and every email sent uses this
        /// list.
        /// </summary>
        private List<string> _recipients = new List<string>();
        private ObservableCollection<ViewItem> _viewItems;

        public FAQPageViewModel(INavigationService navigationService, IAuthService authService)
            : base(navigationService)
        {
            Title = "FAQ";
            _authService = authService;
            ViewItems = new ObservableCollection<ViewItem>();
            _contentSnippetQueries = new ContentSectionQueries();
            _emailHelper = new EmailHelper();
            _recipients.Add("info@support.example");

            Analytics.TrackEvent("FAQ page viewed");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Runs on every arrival, so returning to the page reloads the content.
            LoadPage.Execute(null);
        }


        public ICommand LoadPage
        {
            get
            {
                return new Command((param) =>
                {
                    // The load is posted to the main thread because it changes bound state, so the
                    // command returns before loading finishes.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await LoadSnippets();
                    });
                });
            }
        }

        private async Task LoadSnippets()
        {
            IsBusy = true;
            // Clearing first leaves the list empty while new content loads, and it stays empty if
            // loading fails.
            if (ViewItems.Count != 0)
            {
                ViewItems.Clear();
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                // The content page and flow step ids are fixed here. The token is awaited before
                // the query runs, and any failure in either is caught below.
                var searchSections = (await _contentSnippetQueries.GetContentSections(contentPageId: 567, userFlowStepId: 0, await _authService.GetTokenAsync())).contentSection.searchContentSections;

                // With no sections, the list stays cleared and IsBusy is reset before returning.
                if (searchSections.Count == 0) //No sections
                {
                    IsBusy = false;
                    return;
                }

                List<ViewItem> viewItems = new List<ViewItem>();
                // The renderer fills a plain list, which is then wrapped in a new
                // ObservableCollection, so the bound collection is replaced in one step.
                ContainersRenderer containersRenderer = new ContainersRenderer(viewItems);
                containersRenderer.PopulateWith(searchSections);
                ViewItems = new ObservableCollection<ViewItem>(viewItems);
                RaisePropertyChanged(nameof(ViewItems));

                IsBusy = false;
            }
            catch (Exception)
            {
                IsBusy = false;
            }
        }

        public ICommand SendEmailCommand
        {
            get
            {
                return new Command(async (param) =>
                {
                    // The parameter's text is passed as the first argument with an empty second
                    // one, and the event is tracked only after SendEmail completes.
                    await _emailHelper.SendEmail(param.ToString(), "", _recipients);
                    Analytics.TrackEvent("Send email clicked");

                });
            }
        }


        public ObservableCollection<ViewItem> ViewItems
        {
            get { return _viewItems; }
            set { SetProperty(ref _viewItems, value); }
        }

    }
}
