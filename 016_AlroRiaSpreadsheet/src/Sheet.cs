using System.ComponentModel;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A named sheet of a workbook; a change of its name or visibility is told by PropertyChanged.
	/// </summary>
	public abstract class Sheet : INotifyPropertyChanged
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
				OnPropertyChanged("Name");
			}
		}

		public bool IsVisible
		{
			get { return _isVisible; }
			set
			{
				_isVisible = value;
				OnPropertyChanged("IsVisible");
			}
		}

		public void SetName(string name)
		{
			Name = name;
		}

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public override string ToString()
		{
			return Name;
		}
	}
}
