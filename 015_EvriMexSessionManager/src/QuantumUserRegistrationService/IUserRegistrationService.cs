namespace EvriMex.SessionManager.QuantumUserRegistrationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="QuantumUserRegistrationService.IUserRegistrationService")]
    public interface IUserRegistrationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/SendUserPasswordResendMail", ReplyAction="http://tempuri.org/IUserRegistrationService/SendUserPasswordResendMailRespons" +
            "e")]
        bool SendUserPasswordResendMail(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/SendUserPasswordResendMail", ReplyAction="http://tempuri.org/IUserRegistrationService/SendUserPasswordResendMailRespons" +
            "e")]
        System.Threading.Tasks.Task<bool> SendUserPasswordResendMailAsync(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/SendUserPasswordConfirmationMail", ReplyAction="http://tempuri.org/IUserRegistrationService/SendUserPasswordConfirmationMailRe" +
            "sponse")]
        bool SendUserPasswordConfirmationMail(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/SendUserPasswordConfirmationMail", ReplyAction="http://tempuri.org/IUserRegistrationService/SendUserPasswordConfirmationMailRe" +
            "sponse")]
        System.Threading.Tasks.Task<bool> SendUserPasswordConfirmationMailAsync(string strUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/IsEmailAlreadyRegistered", ReplyAction="http://tempuri.org/IUserRegistrationService/IsEmailAlreadyRegisteredResponse")]
        bool IsEmailAlreadyRegistered(string strEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/IsEmailAlreadyRegistered", ReplyAction="http://tempuri.org/IUserRegistrationService/IsEmailAlreadyRegisteredResponse")]
        System.Threading.Tasks.Task<bool> IsEmailAlreadyRegisteredAsync(string strEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/RegisterUser", ReplyAction="http://tempuri.org/IUserRegistrationService/RegisterUserResponse")]
        bool RegisterUser(string strUser, string strPassword, string strEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/RegisterUser", ReplyAction="http://tempuri.org/IUserRegistrationService/RegisterUserResponse")]
        System.Threading.Tasks.Task<bool> RegisterUserAsync(string strUser, string strPassword, string strEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/WrongPasswordForUser", ReplyAction="http://tempuri.org/IUserRegistrationService/WrongPasswordForUserResponse" +
            "")]
        bool WrongPasswordForUser(string strUser, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/WrongPasswordForUser", ReplyAction="http://tempuri.org/IUserRegistrationService/WrongPasswordForUserResponse" +
            "")]
        System.Threading.Tasks.Task<bool> WrongPasswordForUserAsync(string strUser, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/LogIn", ReplyAction="http://tempuri.org/IUserRegistrationService/LogInResponse")]
        bool LogIn(string strUser, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/LogIn", ReplyAction="http://tempuri.org/IUserRegistrationService/LogInResponse")]
        System.Threading.Tasks.Task<bool> LogInAsync(string strUser, string strPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/LogOff", ReplyAction="http://tempuri.org/IUserRegistrationService/LogOffResponse")]
        bool LogOff();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserRegistrationService/LogOff", ReplyAction="http://tempuri.org/IUserRegistrationService/LogOffResponse")]
        System.Threading.Tasks.Task<bool> LogOffAsync();
    }
}
