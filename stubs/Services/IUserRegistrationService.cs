// Stands in for the server side contract of the user registration (sign-in) service that
// EvriMex.SessionManager's UserRegistrationServiceClient calls: same contract name, namespace,
// operations and parameter names.
using System.ServiceModel;

namespace StandIn.Services
{
    [ServiceContract]
    public interface IUserRegistrationService
    {
        [OperationContract]
        bool SendUserPasswordResendMail(string strUserName);
        [OperationContract]
        bool SendUserPasswordConfirmationMail(string strUserName);
        [OperationContract]
        bool IsEmailAlreadyRegistered(string strEmail);
        [OperationContract]
        bool RegisterUser(string strUser, string strPassword, string strEmail);
        [OperationContract]
        bool WrongPasswordForUser(string strUser, string strPassword);
        [OperationContract]
        bool LogIn(string strUser, string strPassword);
        [OperationContract]
        bool LogOff();
    }
}
