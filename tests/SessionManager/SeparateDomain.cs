using System;

namespace AlroRia.Tests
{
    /// <summary>
    /// Runs a test body in a new application domain with the same configuration. Under Mono, WCF
    /// finds a configured contract by scanning the types of every loaded assembly, which fails once
    /// an assembly holding WPF-derived types has been loaded by another test.
    /// </summary>
    static class SeparateDomain
    {
        public static void Run(CrossAppDomainDelegate body)
        {
            var current = AppDomain.CurrentDomain.SetupInformation;
            var domain = AppDomain.CreateDomain("service clients", null, new AppDomainSetup
            {
                ApplicationBase = current.ApplicationBase,
                ConfigurationFile = current.ConfigurationFile
            });
            try
            {
                domain.DoCallBack(body);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
