namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How cells are pasted: what is copied, whether rows become columns, and whether the cells
	/// were cut.
	/// </summary>
	public class PasteInfo
	{
		public PasteInfo(RangeFunction function, bool transpose, bool wasCut)
		{
			Function = function;
			Transpose = transpose;
			WasCut = wasCut;
		}

		public RangeFunction Function { get; private set; }
		public bool Transpose { get; private set; }
		public bool WasCut { get; private set; }
	}
}
