using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Functions
{
	/// <summary>
	/// The functions of an assembly: every public static method of its [AddInFunctions] classes,
	/// named by [AddInFunction(Name = ...)] or else by the method name in upper case.
	/// </summary>
	public class AddIn
	{
		private readonly List<AddInFunction> _functions;

		public AddIn(Assembly assembly)
		{
			Assembly = assembly;
			_functions = assembly.GetExportedTypes()
				.Where(t => t.IsDefined(typeof(AddInFunctionsAttribute), false))
				.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
				.Where(m => !m.IsSpecialName)
				.Select(m => new AddInFunction(this, m))
				.ToList();
		}

		public Assembly Assembly { get; private set; }

		public string Name
		{
			get { return Assembly.GetName().Name; }
		}

		public IEnumerable<AddInFunction> Functions
		{
			get { return _functions; }
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
