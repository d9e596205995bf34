// Stands in for Roslyn.Scripting.Session of the old Roslyn scripting preview, handing on to
// Microsoft.CodeAnalysis.CSharp.Scripting: each Execute continues the previous script state, so
// declarations are kept from one call to the next.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Scripting;

namespace Roslyn.Scripting
{
    public class Session
    {
        readonly CSharp.ScriptEngine _engine;
        readonly object _host;
        readonly Type _hostType;
        readonly List<Assembly> _references = new List<Assembly>();
        readonly List<string> _imports = new List<string>();
        ScriptState<object> _state;

        internal Session(CSharp.ScriptEngine engine, object host, Type hostType)
        {
            _engine = engine;
            _host = host;
            _hostType = hostType;
        }

        public void AddReference(Assembly assembly)
        {
            _references.Add(assembly);
        }

        public void ImportNamespace(string ns)
        {
            _imports.Add(ns);
        }

        /// <summary>Runs the code and gives the value of its closing expression, if any.</summary>
        public object Execute(string code)
        {
            var options = ScriptOptions.Default
                .AddReferences(_engine.References.Concat(_references).Distinct())
                .AddImports(_engine.Imports.Concat(_imports).Distinct());
            code = WithoutClosingSemicolon(code);
            _state = _state == null
                ? CSharpScript.RunAsync(code, options, _host, _hostType).GetAwaiter().GetResult()
                : _state.ContinueWithAsync(code, options).GetAwaiter().GetResult();
            return _state.ReturnValue;
        }

        /// <summary>
        /// The old engine gave the value of a closing expression statement such as "F();"; the new one
        /// gives it only when the semicolon is left off, so that semicolon is dropped.
        /// </summary>
        static string WithoutClosingSemicolon(string code)
        {
            var root = CSharpSyntaxTree.ParseText(code, CSharpParseOptions.Default.WithKind(SourceCodeKind.Script)).GetRoot();
            var statement = (root.ChildNodes().LastOrDefault() as GlobalStatementSyntax)?.Statement as ExpressionStatementSyntax;
            return statement == null || statement.SemicolonToken.IsMissing ? code : code.Remove(statement.SemicolonToken.SpanStart, 1);
        }
    }
}
