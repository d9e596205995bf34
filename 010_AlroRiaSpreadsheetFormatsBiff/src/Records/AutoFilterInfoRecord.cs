using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Starts the autofilter of a sheet: the number of its columns. The range is the
	/// _FilterDatabase name of the sheet; reading sets the autofilter once names are known.
	/// </summary>
	internal class AutoFilterInfoRecord : WorksheetLevelRecord
	{
		private ushort _cEntries;

		/// <summary>
		/// This record, then the records of the column criteria.
		/// </summary>
		public static IEnumerable<BiffRecord> GetAutoFilterRecords(AutoFilter autoFilter)
		{
			yield return new AutoFilterInfoRecord { _cEntries = (ushort)autoFilter.Range.ColumnSpan };
			foreach (FilterColumn column in autoFilter.Columns)
			{
				if (column.Filter is DynamicFilter)
					foreach (BiffRecord record in AutoFilter12Record.GetRecords(column, (DynamicFilter)column.Filter))
						yield return record;
				else if (column.Filter is ValuesFilter)
				{
					yield return new AutoFilter12Record(column, (ValuesFilter)column.Filter);
					foreach (string value in ((ValuesFilter)column.Filter).Filters)
						yield return new ContinueFrt12Record(new AF12Criteria(value).Write, column.Range.Address);
				}
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.AutoFilterInfo; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_cEntries = context.ReadUInt16();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_cEntries);
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			Worksheet worksheet = context.Worksheet;
			BiffReaderWorkbookContext workbookContext = context.WorkbookContext;
			workbookContext.GetActions(ActionType.View).Add(param =>
			{
				if (workbookContext.ContainsAutoFilter(worksheet))
					worksheet.AutoFilter = new AutoFilter(workbookContext.GetAutofilter(worksheet));
			});
		}
	}
}
