using System;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Colours the cells along a scale by their values.
	/// </summary>
	public class ColorScaleFormattingRule : ConditionalFormattingRule
	{
		public ColorScaleFormattingRule()
		{
		}

		/// <summary>
		/// A two-colour scale from the lowest value to the highest.
		/// </summary>
		public ColorScaleFormattingRule(SpreadsheetColor low, SpreadsheetColor high)
		{
			ColorScale = new ColorScale();
			Add(ConditionalFormatValueObjectType.Minimum, null, low);
			Add(ConditionalFormatValueObjectType.Maximum, null, high);
		}

		/// <summary>
		/// A three-colour scale, its middle colour at the 50th percentile.
		/// </summary>
		public ColorScaleFormattingRule(SpreadsheetColor low, SpreadsheetColor middle, SpreadsheetColor high)
		{
			ColorScale = new ColorScale();
			Add(ConditionalFormatValueObjectType.Minimum, null, low);
			Add(ConditionalFormatValueObjectType.Percentile, "50", middle);
			Add(ConditionalFormatValueObjectType.Maximum, null, high);
		}

		private void Add(ConditionalFormatValueObjectType type, string value, SpreadsheetColor color)
		{
			ColorScale.Conditions.Add(new ConditionalFormatValueObject(type, value));
			ColorScale.Colors.Add(color);
		}

		public ColorScale ColorScale { get; set; }

		/// <summary>
		/// A number takes a colour along the scale.
		/// </summary>
		internal override bool Applies(Cell cell, ConditionalFormatting formatting)
		{
			return cell.Value is double;
		}

		/// <summary>
		/// The colour at the place (0 to 1) along the scale, its colours spread evenly over it: the
		/// mix of the two colours around the place, by its distance from each.
		/// </summary>
		public SpreadsheetColor GetColor(double place, ColorScheme scheme)
		{
			int last = ColorScale.Colors.Count - 1;
			int i = Math.Max(0, Math.Min(last - 1, (int)(place * last)));
			double t = place * last - i;
			Color low = ColorScale.Colors[i].GetColor(scheme), high = ColorScale.Colors[Math.Min(i + 1, last)].GetColor(scheme);
			Func<byte, byte, byte> mix = (a, b) => (byte)Math.Round(a + (b - a) * t);
			return RgbColor.FromArgb(mix(low.A, high.A), mix(low.R, high.R), mix(low.G, high.G), mix(low.B, high.B));
		}
	}
}
