// Console host for the stand-in services, on localhost only.
// Usage: StandIn.Services [user registration address] [end-of-day data address], defaults
// http://localhost:8733/UserRegistrationService and http://localhost:8734/EODServices
using System;

namespace StandIn.Services
{
    static class Program
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8733/UserRegistrationService";
            string eodAddress = args.Length > 1 ? args[1] : "http://localhost:8734/EODServices";
            using (UserRegistrationService.Open(address))
            using (EODServices.Open(eodAddress))
            {
                Console.WriteLine("User registration service on " + address + ", end-of-day data service on " + eodAddress + ". Press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
