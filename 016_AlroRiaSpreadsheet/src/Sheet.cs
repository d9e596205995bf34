using AlroRia.Core.Notification;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A named sheet of a workbook; a change of its name or visibility is told by PropertyChanged.
	/// </summary>
	public abstract class Sheet : ViewModelBase
	{
		private readonly Workbook _workbook;
		private string _name;
		private bool _isVisible = true;

		protected Sheet(Workbook workbook, string name)
		{
			_workbook = workbook;
			Name = name;
		}

		public Workbook Workbook { get { return _workbook; } }

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				notifyPropertyChanged("Name");
			}
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				_isVisible = value;
				notifyPropertyChanged("IsVisible");
				// A hidden sheet is not left active: the next visible one takes its place, or the
				// one before it when none follows.
				if (!value && _workbook.View.ActiveSheet == this)
				{
					Sheet next = _workbook.GetNextVisibleSheet(1);
					_workbook.View.ActiveSheet = next != this ? next : _workbook.GetNextVisibleSheet(-1);
				}
			}
		}

		public void SetName(string name)
		{
			Name = name;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
