/*
 * Shows a list of feelings to choose from and returns the choice to the previous page. The list
 * comes from Constants.FeelingsItems with its first entry removed. Setting SelectedFeeling to a
 * new value immediately goes back, passing that feeling under "CurrentFeeling".
 */
using System.Collections.ObjectModel;
using MeldeNo.Models;
using MeldeNo.Utilities;
using Microsoft.AppCenter.Analytics;
using Prism.Navigation;

namespace MeldeNo.ViewModels
{
    public class FeelingsPopupPageViewModel : ViewModelBase
    {
        private readonly INavigationService _navigationService;
        private ObservableCollection<Feeling> _feelings;
        private Feeling _selectedFeeling;

        public FeelingsPopupPageViewModel(INavigationService navigationService)
             : base(navigationService)
        {
            _navigationService = navigationService;
            Feelings = Utilities.Constants.FeelingsItems();
            // Removes the first entry, so FeelingsItems must return at least one item or RemoveAt
            // throws.
            Feelings.RemoveAt(0);

            Analytics.TrackEvent("Feelings clicked");
        }

        public ObservableCollection<Feeling> Feelings
        {
            get { return _feelings; }
            set { SetProperty(ref _feelings, value); }
        }

        public Feeling SelectedFeeling
        {
            get { return _selectedFeeling; }
            set
            {
                // Setting the same feeling again does nothing, so a repeated selection does not
                // navigate twice.
                if (_selectedFeeling != value)
                {
                    SetProperty(ref _selectedFeeling, value);
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("CurrentFeeling", SelectedFeeling);
                    // The navigation task is not awaited, so the setter returns before going back
                    // has finished.
                    _navigationService.GoBackAsync(parameters, true, true);
                }
            }
        }


        public override void OnNavigatedTo(INavigationParameters parameters)
        {

        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

   
    }
}
