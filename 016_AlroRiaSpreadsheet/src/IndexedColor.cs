using System.Windows.Media;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// An entry of the workbook palette: its index and the colour it had when read.
	/// </summary>
	public class IndexedColor : SpreadsheetColor
	{
		private readonly uint _argb;
		private readonly ushort _index;

		private IndexedColor(uint argb, ushort index)
		{
			_argb = argb;
			_index = index;
		}

		public IndexedColor(Color color, ushort index)
			: this((uint)((color.A << 24) | (color.R << 16) | (color.G << 8) | color.B), index)
		{
		}

		/// <summary>
		/// The entry of the default palette.
		/// </summary>
		public static IndexedColor FromIndex(ushort index)
		{
			return new IndexedColor(Palette.Default.GetArgb(index), index);
		}

		public ushort Index { get { return _index; } }

		public Color Color
		{
			get { return Color.FromArgb((byte)(_argb >> 24), (byte)(_argb >> 16), (byte)(_argb >> 8), (byte)_argb); }
		}

		public override Color GetColor(AlroRia.Drawing.ColorScheme scheme)
		{
			return Color;
		}

		public override bool Equals(object obj)
		{
			var other = obj as IndexedColor;
			return other != null && other._index == _index;
		}

		public override int GetHashCode()
		{
			return _index;
		}

		public override string ToString()
		{
			return "Indexed " + _index;
		}
	}
}
