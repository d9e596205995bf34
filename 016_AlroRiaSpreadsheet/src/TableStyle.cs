namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The look of a table, known by its name such as TableStyleMedium2.
	/// </summary>
	public class TableStyle
	{
		public TableStyle(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
