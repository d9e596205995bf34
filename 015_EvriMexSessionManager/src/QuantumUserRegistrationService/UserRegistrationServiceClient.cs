namespace EvriMex.SessionManager.QuantumUserRegistrationService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserRegistrationServiceClient : System.ServiceModel.ClientBase<IUserRegistrationService>, IUserRegistrationService {
        
        public UserRegistrationServiceClient() {
        }
        
        public UserRegistrationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserRegistrationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserRegistrationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserRegistrationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool SendUserPasswordResendMail(string strUserName) {
            return base.Channel.SendUserPasswordResendMail(strUserName);
        }
        
        public System.Threading.Tasks.Task<bool> SendUserPasswordResendMailAsync(string strUserName) {
            return base.Channel.SendUserPasswordResendMailAsync(strUserName);
        }
        
        public bool SendUserPasswordConfirmationMail(string strUserName) {
            return base.Channel.SendUserPasswordConfirmationMail(strUserName);
        }
        
        public System.Threading.Tasks.Task<bool> SendUserPasswordConfirmationMailAsync(string strUserName) {
            return base.Channel.SendUserPasswordConfirmationMailAsync(strUserName);
        }
        
        public bool IsEmailAlreadyRegistered(string strEmail) {
            return base.Channel.IsEmailAlreadyRegistered(strEmail);
        }
        
        public System.Threading.Tasks.Task<bool> IsEmailAlreadyRegisteredAsync(string strEmail) {
            return base.Channel.IsEmailAlreadyRegisteredAsync(strEmail);
        }
        
        public bool RegisterUser(string strUser, string strPassword, string strEmail) {
            return base.Channel.RegisterUser(strUser, strPassword, strEmail);
        }
        
        public System.Threading.Tasks.Task<bool> RegisterUserAsync(string strUser, string strPassword, string strEmail) {
            return base.Channel.RegisterUserAsync(strUser, strPassword, strEmail);
        }
        
        public bool WrongPasswordForUser(string strUser, string strPassword) {
            return base.Channel.WrongPasswordForUser(strUser, strPassword);
        }
        
        public System.Threading.Tasks.Task<bool> WrongPasswordForUserAsync(string strUser, string strPassword) {
            return base.Channel.WrongPasswordForUserAsync(strUser, strPassword);
        }
        
        public bool LogIn(string strUser, string strPassword) {
            return base.Channel.LogIn(strUser, strPassword);
        }
        
        public System.Threading.Tasks.Task<bool> LogInAsync(string strUser, string strPassword) {
            return base.Channel.LogInAsync(strUser, strPassword);
        }
        
        public bool LogOff() {
            return base.Channel.LogOff();
        }
        
        public System.Threading.Tasks.Task<bool> LogOffAsync() {
            return base.Channel.LogOffAsync();
        }
    }
}
