using System.Windows.Input;

namespace AlroRia.Media
{
	/// <summary>
	/// The cursors the sheet shows. The project ships no cursor files, so each is the nearest
	/// stock cursor; every property always returns the same instance, so cursors can be compared
	/// by reference.
	/// </summary>
	public static class OfficeCursors
	{
		/// <summary>Over the cells.</summary>
		public static Cursor DefaultCell { get { return Cursors.Cross; } }

		/// <summary>While copying a format onto the cells clicked next.</summary>
		public static Cursor PaintCell { get { return Cursors.Pen; } }

		/// <summary>Over the fill handle.</summary>
		public static Cursor Fill { get { return Cursors.Cross; } }

		/// <summary>Over the fill handle with Ctrl down, when the fill counts up.</summary>
		public static Cursor FillIncrement { get { return Cursors.SizeAll; } }

		/// <summary>Over a column header, selecting the column.</summary>
		public static Cursor ArrowDown { get { return Cursors.ScrollS; } }

		/// <summary>Between two column headers, resizing.</summary>
		public static Cursor SizeWE { get { return Cursors.SizeWE; } }
	}
}
