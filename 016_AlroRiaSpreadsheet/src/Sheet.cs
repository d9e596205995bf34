namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A named sheet of a workbook.
	/// </summary>
	public abstract class Sheet
	{
		private readonly Workbook _workbook;

		protected Sheet(Workbook workbook, string name)
		{
			_workbook = workbook;
			Name = name;
		}

		public Workbook Workbook { get { return _workbook; } }
		public string Name { get; set; }
		public bool IsVisible { get; set; } = true;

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
