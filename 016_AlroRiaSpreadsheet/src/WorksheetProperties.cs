using System.ComponentModel;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A change of the tab colour is told by PropertyChanged, so the sheet's tab follows it.
	/// </summary>
	public class WorksheetProperties : INotifyPropertyChanged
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
				var handler = PropertyChanged;
				if (handler != null)
					handler(this, new PropertyChangedEventArgs("TabColor"));
			}
		}
		public PageSetupProperties PageSetupProperties { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
