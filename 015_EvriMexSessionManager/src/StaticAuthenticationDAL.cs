using EvriMex.SessionManager.QuantumUserRegistrationService;
using EvriMexs.DomainEntities;
using System;

namespace EvriMex.SessionManager
{
    /// <summary>
    /// Thin single-instance wrapper over the registration service client that also keeps the local
    /// login flag up to date.
    /// </summary>
    public class StaticAuthenticationDAL
    {
        #region Fields
        static StaticAuthenticationDAL _Instance;
        UserRegistrationServiceClient _registrationServiceClient;
        #endregion
        #region Singleton
        #region Properties
        public static StaticAuthenticationDAL Instance 
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new StaticAuthenticationDAL();
                }
                return _Instance;
            }
        }
        #endregion
        #region ctor
        StaticAuthenticationDAL() 
        {
            // If the client cannot be built the error is dropped and the field stays null, so
            // every later call throws a NullReferenceException.
            try
            {
                _registrationServiceClient = new UserRegistrationServiceClient();
            }
            catch (Exception e)
            {
                var err = e.Message;
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Sends a user password reset email
        /// </summary>
        /// <param name="strUserName">receiver</param>
        /// <returns>True is sending done, False otherwise</returns>
        public bool SendUserPasswordRequest(string strUserName)
        {
            return this._registrationServiceClient.SendUserPasswordConfirmationMail(strUserName);
        }


        /// <summary>
        /// Checks wether a specified email address is already registered
        /// </summary>
        /// <param name="strEmail">Checked address</param>
        /// <returns> True if already used by a registred user, False otherwise</returns>
        public bool IsEmailAlreadyRegistered(string strEmail)
        {
            return this._registrationServiceClient.IsEmailAlreadyRegistered(strEmail);
        }


        /// <summary>
        /// Registers a user
        /// </summary>
        /// <param name="strUser">User Name</param>
        /// <param name="strPassword">User Password</param>
        /// <param name="strEmail">User Email</param>
        public bool RegisterUser(string strUser, string strPassword, string strEmail)
        {
            bool isRegisteredUser = this._registrationServiceClient.RegisterUser(strUser, strPassword, strEmail);
            // A successful registration counts as a login.
            if (isRegisteredUser)
                QuantumUserSession.IsLogged = true;
            return isRegisteredUser;
        }


        /// <summary>
        /// Check wether the given password does match with the known user password.
        /// </summary>
        /// <param name="strUser">User's name</param>
        /// <param name="strPassword">password for the given user</param>
        public bool WrongPasswordForUser(string strUser, string strPassword)
        {
            return this._registrationServiceClient.WrongPasswordForUser(strUser, strPassword);
        }


        /// <summary>
        /// Logs in a user.
        /// </summary>
        public bool LogIn(string strUser, string strPassword)
        {
            bool isRegisteredUser =this._registrationServiceClient.LogIn(strUser, strPassword);
            if (isRegisteredUser)
                QuantumUserSession.IsLogged = true;
            return isRegisteredUser;
        }


        /// <summary>
        /// Logs off a user.
        /// </summary>
        public bool LogOff()
        {
            // Logging off only changes local state; the service is never told. It returns false
            // when no one is logged in.
            if (QuantumUserSession.IsLogged == false)
            {
                return false;
            }
            else
            {
                QuantumUserSession.IsLogged = false;
                QuantumUserSession.LogoffDate = DateTime.Now;
                return true;
            }
        }
        #endregion
    }
}
