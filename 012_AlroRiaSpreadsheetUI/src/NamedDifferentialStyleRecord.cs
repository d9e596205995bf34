namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// A ready-made style of a conditional format, with the name the list shows.
	/// </summary>
	public class NamedDifferentialStyleRecord
	{
		public NamedDifferentialStyleRecord(string name, DifferentialStyleRecord record)
		{
			Name = name;
			Record = record;
		}

		public string Name { get; private set; }
		public DifferentialStyleRecord Record { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
