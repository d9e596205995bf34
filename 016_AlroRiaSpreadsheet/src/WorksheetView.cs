using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a worksheet is shown: its zoom, its panes, gridlines and headings; a change of the
	/// zoom, gridlines or headings is told by PropertyChanged.
	/// </summary>
	public class WorksheetView : ViewModelBase
	{
		private int _zoomScale = 100;
		private bool _showGridLines = true;
		private bool _showRowColumnHeaders = true;

		/// <summary>
		/// In percent.
		/// </summary>
		public int ZoomScale
		{
			get { return _zoomScale; }
			set
			{
				_zoomScale = value;
				notifyPropertyChanged("ZoomScale");
			}
		}

		/// <summary>
		/// Null when the window is not divided.
		/// </summary>
		public Pane Pane { get; set; }

		public bool ShowGridLines
		{
			get { return _showGridLines; }
			set
			{
				_showGridLines = value;
				notifyPropertyChanged("ShowGridLines");
			}
		}

		public bool ShowRowColumnHeaders
		{
			get { return _showRowColumnHeaders; }
			set
			{
				_showRowColumnHeaders = value;
				notifyPropertyChanged("ShowRowColumnHeaders");
			}
		}

		public bool ShowZeros { get; set; } = true;
		public bool RightToLeft { get; set; }
		public bool TabSelected { get; set; }

		/// <summary>
		/// The first cell shown.
		/// </summary>
		public CellAddress TopLeftCell { get; set; }
	}
}
