namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The colours of palette indexes 8 to 63 when they differ from the default ones: a count,
	/// then red, green, blue and an unused byte for each.
	/// </summary>
	internal class PaletteRecord : WorkbookLevelRecord
	{
		private uint[] _colors = new uint[0];

		public PaletteRecord()
		{
		}

		public PaletteRecord(StyleSheet styleSheet)
		{
			_colors = styleSheet.IndexedColors.ToArray();
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Palette; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_colors = new uint[context.ReadUInt16()];
			for (int i = 0; i < _colors.Length; i++)
			{
				byte[] rgb = context.ReadBytes(4);
				_colors[i] = 0xFF000000 | ((uint)rgb[0] << 16) | ((uint)rgb[1] << 8) | rgb[2];
			}
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write((ushort)_colors.Length);
			foreach (uint color in _colors)
				context.Write(new[] { (byte)(color >> 16), (byte)(color >> 8), (byte)color, (byte)0 });
		}

		public override void Apply(BiffReaderWorkbookContext context)
		{
			var colors = context.Workbook.StyleSheet.IndexedColors;
			colors.Clear();
			foreach (uint color in _colors)
				colors.Add(color);
		}
	}
}
