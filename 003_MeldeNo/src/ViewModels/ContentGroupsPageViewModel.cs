/*
 * Loads the searchable content groups into a page model when the view model is built, and opens
 * the modules page for the group the user picks. Loading goes through the LoadPage command. The
 * command reports any failure to App Center and clears the busy flag on both paths.
 */
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Services.Queries;
using MeldeNo.Models;
using Microsoft.AppCenter.Crashes;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class ContentGroupsPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;
        private readonly IContentGroupsQueries _contentGroupsQueries;
        private readonly IContentSnippetQueries _contentSnippetQueries;
        private SearchContentGroup _searchContentGroup;

        /// <summary>
        /// Holds the group collection the page binds to, and is replaced as a whole on each load.
        /// </summary>
        public ContentGroupsPageModel Model { get; set; }
        public ContentGroupsPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService)

        {
            Title = "Modules";
            _navigationService = navigationService;
            _dialogService = dialogService;
            _contentGroupsQueries = new ContentGroupsQueries();
            _contentSnippetQueries = new ContentSectionQueries();
            Model = new ContentGroupsPageModel();
            // Runs the load straight from the constructor, so the groups start arriving before the
            // page appears.
            LoadPage.Execute(null);
        }

        /// <summary>
        /// Expression-bodied, so every read of LoadPage builds a new Command around the same load
        /// logic.
        /// </summary>
        public ICommand LoadPage => new Command(async () =>
        {
            try
            {
                IsBusy = true;
                var getContent = await _contentGroupsQueries.GetContentGroups("YOUR_AUTH_TOKEN", "[TRAINING]", "Constants.AUTH_TOKEN");
                var groups = getContent.contentGroup.searchContentGroups;
                // Wraps the query result in a new collection instead of changing the old one,
                // which raises a change for the whole list.
                Model.SearchContentGroups = new ObservableCollection<SearchContentGroup>(groups);

                IsBusy = false;
            }
            catch (Exception e)
            {
                Crashes.TrackError(e);
                // Resets the busy flag here as well, so a failed query does not leave the page
                // stuck loading.
                IsBusy = false;
            }
        });

        public SearchContentGroup SelectedContentGroupItem
        {
            // Reading back always gives null, so nothing stays selected in the binding.
            get { return null; }
            set
            {
                SetProperty(ref _searchContentGroup, value);
                if (_searchContentGroup != null)
                {
                    var navigationParams = new NavigationParameters
                    {
                        { "Module", _searchContentGroup }
                    };
                    // Pushes ModulesPage with the chosen group under the "Module" key, not modal
                    // and with animation.
                    _navigationService.NavigateAsync("ModulesPage", navigationParams, false, true);
                }
            }
        }
    }
}
