using System.ComponentModel;

namespace AlroRia.Grids
{
	/// <summary>
	/// Shows where a row or column starts, and tells when the sheet's layout changes.
	/// </summary>
	internal class OffsetObserver : INotifyPropertyChanged
	{
		private readonly AlroRia.Spreadsheet.Dimension _dimension;

		public OffsetObserver(AlroRia.Spreadsheet.Dimension dimension)
		{
			_dimension = dimension;
			// Any row or column resized or hidden may move this one.
			dimension.Worksheet.LayoutChanged += (s, e) =>
			{
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Offset"));
			};
		}

		public double Offset
		{
			get { return _dimension.Offset; }
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
