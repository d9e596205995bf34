using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula of the workbook, such as a defined name.
	/// </summary>
	public class WorkbookEvaluationContext : EvaluationScope
	{
		public WorkbookEvaluationContext(Workbook workbook)
		{
			Workbook = workbook;
		}

		public Workbook Workbook { get; private set; }

		public override Worksheet Worksheet
		{
			get { return Workbook.Sheets.OfType<Worksheet>().FirstOrDefault(); }
		}
	}
}
