namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How the workbook recomputes. Under Manual, a changed cell leaves its dependents as they are
	/// until Calculate is called.
	/// </summary>
	public class CalculationProperties
	{
		private readonly Workbook _workbook;
		private CalculationMode _calculationMode = CalculationMode.Automatic;

		internal CalculationProperties(Workbook workbook)
		{
			_workbook = workbook;
		}

		/// <summary>
		/// Going back to an automatic mode recomputes the workbook, since values may be stale.
		/// </summary>
		public CalculationMode CalculationMode
		{
			get { return _calculationMode; }
			set
			{
				bool wasManual = _calculationMode == CalculationMode.Manual;
				_calculationMode = value;
				if (wasManual && value != CalculationMode.Manual)
					_workbook.Calculate();
			}
		}
	}
}
