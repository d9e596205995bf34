/*
 * Gives the dimension collection what is specific to rows: how a row is created, the row count and
 * the default size.
 */
namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The rows of a worksheet.
	/// </summary>
	public class RowCollection : DimensionCollection<Row>
	{
		internal RowCollection(Worksheet worksheet)
			: base(worksheet)
		{
		}

		protected override Row Create(int index)
		{
			return new Row(Worksheet, index);
		}

		protected override double DefaultSize
		{
			// Points become pixels at 96/72, as in Row.ActualSize, so 15 points give 20.
			get { return Worksheet.DefaultRowHeight * 96 / 72; }
		}

		public override int Count
		{
			get { return CellAddress.MaxRowIndex + 1; }
		}
	}
}
