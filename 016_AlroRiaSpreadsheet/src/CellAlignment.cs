namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The alignment part of a differential style; null properties are not set by it.
	/// </summary>
	public class CellAlignment
	{
		public VerticalCellAlignment? VerticalAlignment { get; set; }
		public HorizontalCellAlignment? HorizontalAlignment { get; set; }
		public bool? WrapText { get; set; }
		public int? TextRotation { get; set; }
		public bool? LastLineJustified { get; set; }
		public int? Indentation { get; set; }
		public bool? ShrinkToFit { get; set; }
		public bool? MergeCell { get; set; }
	}
}
