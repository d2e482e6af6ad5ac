/*
 * Holds the registration form fields for a RegisterPageViewModel. After each input changes, it
 * asks that view model's RegisterCommand to re-check whether it can run.
 */
using System.Windows.Input;
using MeldeNo.ViewModels;
using Prism.Mvvm;
using Xamarin.Forms;

namespace MeldeNo.Models
{
	public class RegisterModel : BindableBase
	{
		readonly RegisterPageViewModel _viewModel;

		/// <summary>
		/// The view model must be set, and its RegisterCommand must be a Xamarin.Forms Command,
		/// before any input setter runs, or the setter throws.
		/// </summary>
		public RegisterModel (RegisterPageViewModel viewModel)
		{
			_viewModel = viewModel;
		}
		
		private string _email;
		public string Email { 
			get { return this._email; }
			set { 
				SetProperty(ref _email, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		private string _password;

		public string Password
		{
			get { return _password; }
			set { 
				SetProperty(ref _password, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		private string _errorMessage;

		/// <summary>
		/// SetProperty already notifies when the text changes; the extra call also notifies when
		/// the same message is assigned again. ErrorMessage does not touch the command.
		/// </summary>
		public string ErrorMessage
		{
			get { return _errorMessage; }
			set { 
				SetProperty(ref _errorMessage, value);
				RaisePropertyChanged(nameof(ErrorMessage));
			}
		}
		
		private string _repeatPassword;

		public string RepeatPassword
		{
			get { return _repeatPassword; }
			set { 
				SetProperty(ref _repeatPassword, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		private string _firstname;

		public string FirstName
		{
			get { return _firstname; }
			set { 
				SetProperty(ref _firstname, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		private string _lastname;

		public string LastName
		{
			get { return _lastname; }
			set { 
				SetProperty(ref _lastname, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		private string _schoolCode;

		public string SchoolCode
		{
			get { return _schoolCode; }
			set { 
				SetProperty(ref _schoolCode, value);
				updateCanCommand(_viewModel.RegisterCommand);
			}
		}
		
		/// <summary>
		/// Called even when SetProperty found no change, so bindings re-query CanExecute on every
		/// assignment.
		/// </summary>
		void updateCanCommand(ICommand cmd)
		{
			((Command)cmd).ChangeCanExecute();
		}
	}
}
