using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A change of the tab colour is told by PropertyChanged, so the sheet's tab follows it.
	/// </summary>
	public class WorksheetProperties : ViewModelBase
	{
		private SpreadsheetColor _tabColor;

		/// <summary>
		/// The colour of the sheet's tab; null for the default.
		/// </summary>
		public SpreadsheetColor TabColor
		{
			get { return _tabColor; }
			set
			{
				_tabColor = value;
				notifyPropertyChanged("TabColor");
			}
		}
		public PageSetupProperties PageSetupProperties { get; set; }
	}
}
