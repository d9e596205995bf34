// Stands in for the user registration (sign-in) service: users kept in memory for the life of the
// host. No mail is sent: a mail request is granted for a known user and written to the console.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;

namespace StandIn.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class UserRegistrationService : IUserRegistrationService
    {
        readonly ConcurrentDictionary<string, Tuple<string, string>> _users = new ConcurrentDictionary<string, Tuple<string, string>>();

        /// <summary>Opens the service on the given address with a BasicHttpBinding endpoint.</summary>
        public static ServiceHost Open(string address)
        {
            var host = new ServiceHost(new UserRegistrationService(), new Uri(address));
            host.AddServiceEndpoint(typeof(IUserRegistrationService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        bool SendMail(string strUserName, string kind)
        {
            Tuple<string, string> user;
            if (strUserName == null || !_users.TryGetValue(strUserName, out user))
                return false;
            Console.WriteLine("{0} mail for {1} to {2}", kind, strUserName, user.Item2);
            return true;
        }

        public bool SendUserPasswordResendMail(string strUserName)
        {
            return SendMail(strUserName, "Password resend");
        }

        public bool SendUserPasswordConfirmationMail(string strUserName)
        {
            return SendMail(strUserName, "Password confirmation");
        }

        public bool IsEmailAlreadyRegistered(string strEmail)
        {
            return _users.Values.Any(user => string.Equals(user.Item2, strEmail, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Refused for an empty name or password, a taken name or a registered email.</summary>
        public bool RegisterUser(string strUser, string strPassword, string strEmail)
        {
            if (string.IsNullOrEmpty(strUser) || string.IsNullOrEmpty(strPassword) || IsEmailAlreadyRegistered(strEmail))
                return false;
            return _users.TryAdd(strUser, Tuple.Create(strPassword, strEmail));
        }

        /// <summary>True only for a known user whose password is not the given one.</summary>
        public bool WrongPasswordForUser(string strUser, string strPassword)
        {
            Tuple<string, string> user;
            return strUser != null && _users.TryGetValue(strUser, out user) && user.Item1 != strPassword;
        }

        public bool LogIn(string strUser, string strPassword)
        {
            Tuple<string, string> user;
            return strUser != null && _users.TryGetValue(strUser, out user) && user.Item1 == strPassword;
        }

        /// <summary>The binding keeps no session, so there is nothing to close.</summary>
        public bool LogOff()
        {
            return true;
        }
    }
}
