/*
 * Drives a popup that edits one labelled value, without the title or keyboard settings.
 * OnNavigatingTo copies the label and text of a Data passed under "EditData" into bindable
 * properties. SaveCommand returns a new Data under that same key, holding the edited text, the
 * same label and the original DataType. CancelCommand goes back with nothing, and saving relies on
 * Data having been set by the earlier navigation.
 */
using System;
using System.Windows.Input;
using MeldeNo.Models;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class EntryPopupPageViewModel : ViewModelBase
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;

        private string _editLabel;
        private string _editText;

        public EntryPopupPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
        }


        /// <summary>
        /// Holds the received item; only its DataType is reused when saving.
        /// </summary>
        public Data Data { get; set; }

        public ICommand SaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Null or empty text blocks saving with an alert, while text made only of
                    // spaces is accepted.
                    if (!String.IsNullOrEmpty(EditText))
                    {
                        var data = new Data
                        {
                            Value = EditText,
                            ValueLabel = EditLabel,
                            DataType = Data.DataType
                        };

                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add("EditData", data);

                        // The caller receives the edited value only through this "EditData"
                        // parameter, and the received Data object stays unchanged.
                        await NavigationService.GoBackAsync(parameters);
                    }
                    else
                    {
                        await _dialogService.DisplayAlertAsync(null, "Cannot save empty text", "Ok");
                    }
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await _navigationService.GoBackAsync();
                });
            }
        }

        /// <summary>
        /// Runs before the popup appears, so the bound fields are filled by the time it shows.
        /// Without "EditData", the fields stay empty and Data stays null.
        /// </summary>
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("EditData"))
            {
                Data = (Data)parameters["EditData"];
                EditLabel = Data.ValueLabel;
                EditText = Data.Value;
            }
        }



        public string EditLabel
        {
            get { return _editLabel; }
            set { SetProperty(ref _editLabel, value); }
        }

        public string EditText
        {
            get { return _editText; }
            set { SetProperty(ref _editText, value); }
        }
    }
}
