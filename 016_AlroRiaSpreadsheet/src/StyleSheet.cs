using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The formatting of a workbook: its cell styles, the formatting records its cells use, and
	/// the colours of its palette that differ from the default one.
	/// </summary>
	public class StyleSheet
	{
		private readonly List<CellStyle> _styles = new List<CellStyle>();
		private readonly List<CellFormattingRecord> _records = new List<CellFormattingRecord>();
		// The palette entries from index 8 on, as 0xAARRGGBB.
		private readonly List<uint> _indexedColors = new List<uint>();

		public IList<CellStyle> Styles { get { return _styles; } }

		/// <summary>
		/// The workbook's palette colours from index 8 on; empty for the default palette.
		/// </summary>
		public IList<uint> IndexedColors { get { return _indexedColors; } }

		public Color GetIndexedColor(int index)
		{
			uint argb = index >= 8 && index - 8 < _indexedColors.Count ? _indexedColors[index - 8] : Palette.Default.GetArgb(index);
			return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
		}

		/// <summary>
		/// The palette index of the default palette nearest to the colour.
		/// </summary>
		public int GetNearestIndex(RgbColor color)
		{
			return Palette.Default.GetNearestIndex(color.R, color.G, color.B);
		}

		public IEnumerable<FormattingRecord> GetStyleRecords()
		{
			return _records.Cast<FormattingRecord>();
		}

		/// <summary>
		/// The kept record equal to the given one, or the given one, kept from now on.
		/// </summary>
		public CellFormattingRecord LookupNewCellFormattingRecord(CellFormattingRecord record)
		{
			CellFormattingRecord existing = _records.FirstOrDefault(r => r.Equals(record));
			if (existing != null)
				return existing;
			_records.Add(record);
			return record;
		}
	}
}
