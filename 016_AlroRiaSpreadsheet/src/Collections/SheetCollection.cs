using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace AlroRia.Spreadsheet.Collections
{
	/// <summary>
	/// The sheets of a workbook in tab order.
	/// </summary>
	public class SheetCollection : ObservableCollection<Sheet>
	{
		private readonly Workbook _workbook;

		internal SheetCollection(Workbook workbook)
		{
			_workbook = workbook;
		}

		/// <summary>
		/// The sheet of that name, ignoring case; null when there is none.
		/// </summary>
		public Sheet this[string name]
		{
			get { return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		/// <summary>
		/// A removed worksheet's formulas are no longer computed.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			var worksheet = this[index] as Worksheet;
			base.RemoveItem(index);
			if (worksheet != null)
				_workbook.RemoveFormulaCells(worksheet);
		}

		protected override void ClearItems()
		{
			foreach (Worksheet worksheet in this.OfType<Worksheet>())
				_workbook.RemoveFormulaCells(worksheet);
			base.ClearItems();
		}
	}
}
