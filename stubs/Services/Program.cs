// Console host for the stand-in services, on this machine only.
// Usage: StandIn.Services [user registration address], default http://localhost:8733/UserRegistrationService
using System;

namespace StandIn.Services
{
    static class Program
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8733/UserRegistrationService";
            using (UserRegistrationService.Open(address))
            {
                Console.WriteLine("User registration service on " + address + ". Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
