/*
 * Backs a page that edits one labelled value. OnNavigatedTo reads a Data item passed under the
 * "EditData" key, copies its label and value into bindable properties, sets the title and picks a
 * keyboard from the label. SaveCommand sends a new Data back to the previous page under that same
 * key, holding the edited text, the same label and the original DataType. CancelCommand goes back
 * with no parameters. Saving relies on OnNavigatedTo having set Data first, since it reads
 * Data.DataType.
 */
using System;
using System.Windows.Input;
using MeldeNo.Models;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MeldeNo.ViewModels
{
    public class EditPageViewModel : AppBasePageViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IPageDialogService _dialogService;

        private string _editLabel;
        public string EditLabel
        {
            get { return _editLabel; }
            set { SetProperty(ref _editLabel, value); }
        }

        private string _editText;
        public string EditText
        {
            get { return _editText; }
            set { SetProperty(ref _editText, value); }
        }

        private Keyboard _keyBoardType;
        public Keyboard KeyBoardType
        {
            get { return _keyBoardType; }
            set { SetProperty(ref _keyBoardType, value); }
        }


        public Data Data { get; set; }

        public EditPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
           : base(navigationService)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Without the "EditData" key nothing is set, so the fields keep their previous or default
        /// values.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("EditData"))
            {
                Data = (Data)parameters["EditData"];
                EditLabel = Data.ValueLabel;
                Title = $"Edit {EditLabel}";
                EditText = Data.Value;
                KeyBoardType = GetKeyBoardType(Data);
            }

        }

        /// <summary>
        /// Matches the exact label text, case included. For example, "Age" gives Keyboard.Numeric,
        /// while "age" or any unlisted label falls to Keyboard.Default.
        /// </summary>
        private Keyboard GetKeyBoardType(Data data)
        {
            switch (data.ValueLabel)
            {
                case "First name": return Keyboard.Plain;
                case "Last name": return Keyboard.Plain;
                case "Email": return Keyboard.Email;
                case "Age": return Keyboard.Numeric;
                case "Height": return Keyboard.Numeric;
                case "Weight": return Keyboard.Numeric;
                default: return Keyboard.Default;
            }
        }

        /// <summary>
        /// Each read of this property builds a new Command, and the handler reads EditText only
        /// when it runs.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Null or empty text shows an alert and stays on the page. Text made only of
                    // spaces passes this check and is saved.
                    if (!String.IsNullOrEmpty(EditText))
                    {
                        // A new Data is built and the received one is left unchanged, so the
                        // caller gets the edit only through the navigation parameters.
                        var data = new Data
                        {
                            Value = EditText,
                            ValueLabel = EditLabel,
                            DataType = Data.DataType
                        };

                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add("EditData", data);

                        await _navigationService.GoBackAsync(parameters);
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

    }
}
