namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The two corner cells of a stored area reference.
	/// </summary>
	internal struct RangeReferenceAddress
	{
		public RangeReferenceAddress(CellReferenceAddress first, CellReferenceAddress last)
			: this()
		{
			First = first;
			Last = last;
		}

		public CellReferenceAddress First { get; private set; }
		public CellReferenceAddress Last { get; private set; }
	}
}
