using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A note attached to a cell, shown in a box placed by its margins (in points) from the cell;
	/// a change of its visibility, margins or size is told by PropertyChanged.
	/// </summary>
	public class Comment : ViewModelBase
	{
		private double _leftMargin = 12;
		private double _topMargin = -6;
		private bool _isVisible;
		private double _width = 108;
		private double _height = 60;

		public Comment(Cell cell)
		{
			Cell = cell;
		}

		/// <summary>
		/// A comment to be given to a cell.
		/// </summary>
		public Comment()
		{
		}

		public Cell Cell { get; internal set; }
		public RichTextParagraph Text { get; set; }
		public string Author { get; set; }

		public double Width
		{
			get { return _width; }
			set
			{
				_width = value;
				notifyPropertyChanged("Width");
			}
		}

		public double Height
		{
			get { return _height; }
			set
			{
				_height = value;
				notifyPropertyChanged("Height");
			}
		}

		public double LeftMargin
		{
			get { return _leftMargin; }
			set
			{
				_leftMargin = value;
				notifyPropertyChanged("LeftMargin");
			}
		}

		public double TopMargin
		{
			get { return _topMargin; }
			set
			{
				_topMargin = value;
				notifyPropertyChanged("TopMargin");
			}
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				_isVisible = value;
				notifyPropertyChanged("IsVisible");
			}
		}
	}
}
