/*
 * Each paste mode is one shared RangeFunction built once from a set of parts; only ApplyAll and
 * its alias ApplyAllAndFormula hold every part, so only they pass true to their TableFunction.
 */
namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The ways of pasting.
	/// </summary>
	public static class RangeFunctions
	{
		public static readonly RangeFunction ApplyAll = new RangeFunction(RangeFunction.Parts.All);
		public static readonly RangeFunction ApplyAllAndFormula = ApplyAll;
		/// <summary>
		/// Apply copies the rest of the format here but keeps the target's own borders.
		/// </summary>
		public static readonly RangeFunction ApplyAllExceptBorders = new RangeFunction(RangeFunction.Parts.All & ~RangeFunction.Parts.Borders);
		public static readonly RangeFunction ApplyFormats = new RangeFunction(RangeFunction.Parts.Format | RangeFunction.Parts.Borders);
		public static readonly RangeFunction ApplyValue = new RangeFunction(RangeFunction.Parts.Value);
		public static readonly RangeFunction ApplyFormula = new RangeFunction(RangeFunction.Parts.Formula);
		public static readonly RangeFunction ApplyValueAndFormulaAndStyleRecord = new RangeFunction(RangeFunction.Parts.Value | RangeFunction.Parts.Formula | RangeFunction.Parts.Format | RangeFunction.Parts.Borders);
	}
}
