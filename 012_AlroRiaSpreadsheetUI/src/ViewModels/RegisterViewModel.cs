using System;
using EvriMex.SessionManager;

namespace AlroRia.Spreadsheet.UI.ViewModels
{
	/// <summary>
	/// The fields of the registration dialog; Register signs the user up with the registration
	/// service, which also logs the session in. The user name, password and error message are
	/// those of the login dialog.
	/// </summary>
	public class RegisterViewModel : LoginViewModel
	{
		private string _rePassword;
		private string _email;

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
