/*
 * Base for records applied to a worksheet reader context; the explicit interface method forwards
 * to the internal abstract Apply, and subclasses must implement reading and writing.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	public abstract class WorksheetLevelRecord: BiffRecord, IWorksheetLevelRecord
	{
		internal abstract void Apply(BiffReaderWorksheetContext context);

		internal abstract override void WriteContent(BiffWriterWorkbookContext context);

		protected abstract override void ReadContent(BiffReaderContext context, int length);

		void IWorksheetLevelRecord.Apply(BiffReaderWorksheetContext context)
		{
			Apply(context);
		}
	}

}
