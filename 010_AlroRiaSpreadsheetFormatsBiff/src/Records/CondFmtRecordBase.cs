/*
 * Registers each conditional-format record with the worksheet context and queues its conversion to
 * a ConditionalFormatting. The result is added to the worksheet only when the queued actions run.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	abstract class CondFmtRecordBase : WorksheetLevelRecord
	{
		internal sealed override void Apply(BiffReaderWorksheetContext context)
		{
			context.AddCondFmtRecord(this);
			Action<object> action = obj => context.Worksheet.AddConditionalFormatting(ToConditionalFormatting(context));
			context.WorkbookContext.GetActions(ActionType.ConditionalFormatting).Add(action);
		}

		protected abstract ConditionalFormatting ToConditionalFormatting(BiffReaderWorksheetContext context);
	}
}
