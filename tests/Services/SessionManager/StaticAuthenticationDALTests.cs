using System;
using EvriMex.SessionManager;
using EvriMexs.DomainEntities;
using Xunit;

namespace AlroRia.Tests
{
    public class StaticAuthenticationDALTests
    {
        [Fact]
        public void RegisterLogInMailAndLogOffThroughTheService()
        {
            using (StandIn.Services.UserRegistrationService.Open("http://localhost:8733/UserRegistrationService"))
            {
                var dal = StaticAuthenticationDAL.Instance;
                string user = "u" + Guid.NewGuid().ToString("N"), email = user + "@example.org";

                Assert.True(dal.RegisterUser(user, "secret", email));
                Assert.True(QuantumUserSession.IsLogged);
                Assert.False(dal.RegisterUser(user, "other", "other" + email));
                Assert.True(dal.IsEmailAlreadyRegistered(email));

                DateTime before = DateTime.Now;
                Assert.True(dal.LogOff());
                Assert.False(QuantumUserSession.IsLogged);
                Assert.True(QuantumUserSession.LogoffDate >= before);
                Assert.False(dal.LogOff());

                Assert.False(dal.LogIn(user, "wrong"));
                Assert.True(dal.WrongPasswordForUser(user, "wrong"));
                Assert.False(QuantumUserSession.IsLogged);
                Assert.True(dal.LogIn(user, "secret"));
                Assert.True(QuantumUserSession.IsLogged);

                Assert.True(dal.SendUserPasswordRequest(user));
                Assert.False(dal.SendUserPasswordRequest("nobody" + user));
                Assert.True(dal.LogOff());
            }
        }
    }
}
