using System;
using EvriMex.SessionManager;
using EvriMexs.DomainEntities;
using Xunit;

namespace AlroRia.Tests
{
    public class StaticAuthenticationDALTests
    {
        [Fact]
        public void RegisterLogInAndLogOffThroughTheService()
        {
            using (StandIn.Services.UserRegistrationService.Open("http://localhost:8733/UserRegistrationService"))
            {
                var dal = StaticAuthenticationDAL.Instance;
                // A GUID-based user name keeps the registration from clashing with users left by
                // earlier runs.
                string user = "u" + Guid.NewGuid().ToString("N"), email = user + "@example.org";

                Assert.True(dal.RegisterUser(user, "secret", email));
                Assert.True(QuantumUserSession.IsLogged);

                // Taking the time before LogOff lets the test check that the recorded log-off date
                // is no earlier than the call.
                DateTime before = DateTime.Now;
                Assert.True(dal.LogOff());
                Assert.False(QuantumUserSession.IsLogged);
                Assert.True(QuantumUserSession.LogoffDate >= before);
                Assert.False(dal.LogOff());

                Assert.True(dal.LogIn(user, "secret"));
                Assert.True(QuantumUserSession.IsLogged);
                Assert.True(dal.LogOff());
            }
        }
    }
}
