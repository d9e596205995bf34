using System;
using AlroRia.Core.Notification;
using EvriMex.SessionManager;

namespace AlroRia.Spreadsheet.UI.ViewModels
{
	/// <summary>
	/// The user name and password of the login dialog; DoLogin asks the registration service.
	/// </summary>
	public class LoginViewModel : ViewModelBase
	{
		private string _userName;
		private string _password;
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

		/// <summary>
		/// Why the last login failed; null after a success.
		/// </summary>
		public string ErrorMessage
		{
			get { return _errorMessage; }
			protected set { _errorMessage = value; notifyPropertyChanged("ErrorMessage"); }
		}

		/// <summary>
		/// True when the service accepts the user and password, which marks the session logged
		/// in. Empty fields are refused without asking the service.
		/// </summary>
		public bool DoLogin()
		{
			if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
			{
				ErrorMessage = "Enter a user name and a password.";
				return false;
			}
			try
			{
				var dal = StaticAuthenticationDAL.Instance;
				if (dal.LogIn(UserName, Password))
				{
					ErrorMessage = null;
					return true;
				}
				ErrorMessage = dal.WrongPasswordForUser(UserName, Password) ? "The password is not correct." : "Unknown user name.";
			}
			catch (Exception e)
			{
				ErrorMessage = e.Message;
			}
			return false;
		}
	}
}
