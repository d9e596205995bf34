using System;
using AlroRia.Core.Notification;
using EvriMex.SessionManager;

namespace AlroRia.Spreadsheet.UI.ViewModels
{
	/// <summary>
	/// The fields of the registration dialog; Register signs the user up with the registration
	/// service, which also logs the session in.
	/// </summary>
	public class RegisterViewModel : ViewModelBase
	{
		private string _userName;
		private string _password;
		private string _rePassword;
		private string _email;
		private string _errorMessage;

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; notifyPropertyChanged("UserName"); }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; notifyPropertyChanged("Password"); }
		}

		public string RePassword
		{
			get { return _rePassword; }
			set { _rePassword = value; notifyPropertyChanged("RePassword"); }
		}

		public string Email
		{
			get { return _email; }
			set { _email = value; notifyPropertyChanged("Email"); }
		}

		public string ErrorMessage
		{
			get { return _errorMessage; }
			private set { _errorMessage = value; notifyPropertyChanged("ErrorMessage"); }
		}

		/// <summary>
		/// Refuses empty fields, a confirmation that differs from the password and an e-mail
		/// address already registered; otherwise returns what the service answers.
		/// </summary>
		public bool Register()
		{
			if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Email))
			{
				ErrorMessage = "Enter a user name, a password and an e-mail address.";
				return false;
			}
			if (Password != RePassword)
			{
				ErrorMessage = "The passwords do not match.";
				return false;
			}
			try
			{
				var dal = StaticAuthenticationDAL.Instance;
				if (dal.IsEmailAlreadyRegistered(Email))
				{
					ErrorMessage = "This e-mail address is already registered.";
					return false;
				}
				if (dal.RegisterUser(UserName, Password, Email))
				{
					ErrorMessage = null;
					return true;
				}
				ErrorMessage = "The registration was refused.";
			}
			catch (Exception e)
			{
				ErrorMessage = e.Message;
			}
			return false;
		}
	}
}
