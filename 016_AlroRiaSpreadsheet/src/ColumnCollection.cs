/*
 * Builds each Column of a worksheet on request, reports the fixed count of the full sheet width,
 * and groups neighbouring custom columns into runs that look alike, skipping columns left at the
 * defaults.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The columns of a worksheet.
	/// </summary>
	public class ColumnCollection : DimensionCollection<Column>
	{
		internal ColumnCollection(Worksheet worksheet)
			: base(worksheet)
		{
		}

		protected override Column Create(int index)
		{
			return new Column(Worksheet, index);
		}

		protected override double DefaultSize
		{
			// A default of 10 characters gives 70 units.
			get { return Worksheet.DefaultCharacterWidth * Column.UnitsPerCharacter; }
		}

		public override int Count
		{
			get { return CellAddress.MaxColumnIndex + 1; }
		}

		/// <summary>
		/// Runs of neighbouring custom columns that look the same (width, visibility, formatting,
		/// outline), as first and last column.
		/// </summary>
		public IEnumerable<Pair<Column, Column>> GetColumnSegments()
		{
			Column first = null, last = null;
			foreach (Column column in this.Where(c => c.IsCustom))
			{
				// A gap in indices or a different look closes the open run before this column
				// starts the next one.
				if (first != null && (column.Index != last.Index + 1 || !SameLook(first, column)))
				{
					yield return new Pair<Column, Column>(first, last);
					first = null;
				}
				if (first == null)
					first = column;
				last = column;
			}
			// Nothing after the loop closes the last run, so it is yielded here.
			if (first != null)
				yield return new Pair<Column, Column>(first, last);
		}

		private static bool SameLook(Column a, Column b)
		{
			return a.CharacterWidth == b.CharacterWidth && a.IsVisible == b.IsVisible && a.FormattingRecord == b.FormattingRecord
				&& a.OutlineLevel == b.OutlineLevel && a.IsCollapsed == b.IsCollapsed;
		}
	}
}
