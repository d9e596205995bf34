namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The colours that palette indexes stand for. Indexes 0 to 7 are fixed (black, white, red,
	/// green, blue, yellow, magenta, cyan), 8 to 63 are the workbook's 56 colours, 64 is the
	/// window text and 65 the window background.
	/// </summary>
	public abstract class Palette
	{
		private static Palette _default;

		/// <summary>
		/// The palette of a new workbook.
		/// </summary>
		public static Palette Default
		{
			get { return _default ?? (_default = new BuiltinPalette()); }
		}

		/// <summary>
		/// The colour of an index as 0xAARRGGBB; black for an index the palette has not.
		/// </summary>
		public abstract uint GetArgb(int index);

		/// <summary>
		/// The index from 8 to 63 whose colour is nearest to the given one.
		/// </summary>
		public int GetNearestIndex(byte r, byte g, byte b)
		{
			int best = 8;
			int bestDistance = int.MaxValue;
			for (int i = 8; i < 64; i++)
			{
				uint argb = GetArgb(i);
				int dr = (int)((argb >> 16) & 0xFF) - r, dg = (int)((argb >> 8) & 0xFF) - g, db = (int)(argb & 0xFF) - b;
				int distance = dr * dr + dg * dg + db * db;
				if (distance < bestDistance)
				{
					best = i;
					bestDistance = distance;
				}
			}
			return best;
		}
	}
}
