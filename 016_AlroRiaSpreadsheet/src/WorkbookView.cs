using System.Linq;
using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What the workbook shows: its active sheet.
	/// </summary>
	public class WorkbookView : ViewModelBase
	{
		private readonly Workbook _workbook;
		private Sheet _activeSheet;

		internal WorkbookView(Workbook workbook)
		{
			_workbook = workbook;
		}

		/// <summary>
		/// The sheet set last while it is still in the workbook, otherwise the first sheet.
		/// </summary>
		public Sheet ActiveSheet
		{
			get
			{
				if (_activeSheet != null && _workbook.Sheets.Contains(_activeSheet))
					return _activeSheet;
				return _workbook.Sheets.FirstOrDefault();
			}
			set
			{
				_activeSheet = value;
				// The views showing the active sheet follow.
				notifyPropertyChanged("ActiveSheet");
			}
		}
	}
}
