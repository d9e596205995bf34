using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// One column of an auto filter, as shown by its drop-down: a condition of PossibleFilters and
	/// a value, typed or one of the column's; choosing either filters the column by both, and the
	/// empty condition takes its criterion off.
	/// </summary>
	internal class FilterColumnViewModel
	{
		private object _operator = "";
		private string _value;

		public FilterColumnViewModel(FilterColumn model)
		{
			Model = model;
		}

		public FilterColumn Model { get; private set; }

		public IEnumerable<object> Operators
		{
			get { return PossibleFilters.Items; }
		}

		/// <summary>
		/// The texts of the column's cells below the header, each once, in order.
		/// </summary>
		public IEnumerable<string> Values
		{
			get { return Model.RangeWithoutHeader.GetNonEmptyCells().Where(c => !c.IsEmpty).Select(c => c.Text).Distinct().OrderBy(t => t).ToList(); }
		}

		public object Operator
		{
			get { return _operator; }
			set
			{
				_operator = value;
				Apply();
			}
		}

		public string Value
		{
			get { return _value; }
			set
			{
				_value = value;
				Apply();
			}
		}

		private void Apply()
		{
			Model.Filter = _operator is FilterOperator ? new CustomFilter((FilterOperator)_operator, _value) : null;
			Model.AutoFilter.Apply();
		}
	}
}
