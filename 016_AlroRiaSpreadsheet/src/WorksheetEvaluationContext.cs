namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A formula of a worksheet that belongs to no cell.
	/// </summary>
	public class WorksheetEvaluationContext : EvaluationScope
	{
		private readonly Worksheet _worksheet;

		public WorksheetEvaluationContext(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		public override Worksheet Worksheet { get { return _worksheet; } }
	}
}
