using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What pasting does with the tables of the copied cells: a paste of everything moves them.
	/// </summary>
	public class TableFunction
	{
		private readonly bool _movesTables;

		internal TableFunction(bool movesTables)
		{
			_movesTables = movesTables;
		}

		/// <summary>
		/// Removes the tables lying wholly in the cut range.
		/// </summary>
		public void ClearFunction(Range range)
		{
			if (!_movesTables)
				return;
			foreach (Table table in range.Worksheet.Tables.Where(t => t.Range.GetSimpleRanges().All(r => range.ContainsAddress(r.Address.TopLeft) && range.ContainsAddress(r.Address.BottomRight))).ToList())
				range.Worksheet.RemoveTable(table);
		}
	}
}
