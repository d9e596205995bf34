using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The functions that formulas can call: those of the add-in assemblies given at construction.
	/// </summary>
	public class SpreadsheetContext
	{
		private static SpreadsheetContext _default;
		private readonly List<AddIn> _addIns = new List<AddIn>();
		private readonly Dictionary<string, Function> _functions = new Dictionary<string, Function>(StringComparer.OrdinalIgnoreCase);

		public SpreadsheetContext(params Assembly[] addInAssemblies)
		{
			foreach (Assembly assembly in addInAssemblies)
				AddAddIn(new AddIn(assembly));
		}

		/// <summary>
		/// The standard functions and those of the Analysis ToolPak.
		/// </summary>
		public static SpreadsheetContext Default
		{
			get
			{
				return _default ?? (_default = new SpreadsheetContext(
					typeof(AlroRia.Spreadsheet.StandardAddIn.LogicalFunctions).Assembly,
					typeof(AlroRia.Spreadsheet.AnalysisToolPak.DateFunctions).Assembly));
			}
		}

		public IEnumerable<Function> Functions { get { return _functions.Values; } }

		/// <summary>
		/// An add-in loaded later does not replace a function of the same name already known.
		/// </summary>
		public void AddAddIn(AddIn addIn)
		{
			_addIns.Add(addIn);
			foreach (Function function in addIn.Functions)
				if (!_functions.ContainsKey(function.Name))
					_functions.Add(function.Name, function);
		}

		/// <summary>
		/// Finds a function by name, ignoring case; null when none has that name.
		/// </summary>
		public Function GetFunction(string name, bool localized)
		{
			Function function;
			if (!localized)
				return _functions.TryGetValue(name, out function) ? function : null;
			return _functions.Values.FirstOrDefault(f => string.Equals(f.LocalizedName, name, StringComparison.CurrentCultureIgnoreCase));
		}
	}
}
