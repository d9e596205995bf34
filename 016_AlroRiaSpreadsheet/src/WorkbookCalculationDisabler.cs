using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Turns off automatic calculation of a workbook for the time of a using block.
	/// </summary>
	public sealed class WorkbookCalculationDisabler : IDisposable
	{
		private IDisposable _disabler;

		public WorkbookCalculationDisabler(Workbook workbook)
		{
			_disabler = workbook.CreateLoadingCalculationDisabler();
		}

		public void Dispose()
		{
			if (_disabler != null)
				_disabler.Dispose();
			_disabler = null;
		}
	}
}
