using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Sparklines drawn alike: their type, colour, line weight and vertical scale.
	/// </summary>
	public class SparkLineGroup
	{
		private readonly List<SparkLine> _sparkLines = new List<SparkLine>();

		public IList<SparkLine> SparkLines { get { return _sparkLines; } }
		public SparkLineType Type { get; set; }
		public SpreadsheetColor ColorSeries { get; set; } = RgbColor.FromArgb(0xFF, 0x37, 0x60, 0x92);

		/// <summary>
		/// In points.
		/// </summary>
		public double LineWeight { get; set; } = 0.75;

		/// <summary>
		/// The ends of the vertical scale; null to take those of the values.
		/// </summary>
		public double? ManualMaximum { get; set; }
		public double? ManualMinimum { get; set; }
	}
}
