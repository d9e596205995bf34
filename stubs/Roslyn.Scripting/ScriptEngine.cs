// Stands in for Roslyn.Scripting.CSharp.ScriptEngine of the old Roslyn scripting preview: holds the
// references and namespaces that every session it creates starts with.
using System.Collections.Generic;
using System.Reflection;

namespace Roslyn.Scripting.CSharp
{
    public class ScriptEngine
    {
        internal readonly List<Assembly> References = new List<Assembly>();
        internal readonly List<string> Imports = new List<string>();

        public void AddReference(Assembly assembly)
        {
            References.Add(assembly);
        }

        public void ImportNamespace(string ns)
        {
            Imports.Add(ns);
        }

        /// <summary>The host's public members can be used by name in the session's code.</summary>
        public Session CreateSession<THost>(THost host) where THost : class
        {
            return new Session(this, host, typeof(THost));
        }
    }
}
