/*
 * Keeps a list of colors stored as a 16-bit count followed by four bytes each, in red, green,
 * blue, alpha order; Read fills the list and WriteContent writes it back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ClrtClientRecord : BiffRecord
	{
		protected override void ReadContent(BiffReaderContext context, int length)
		{
			ushort ccv = context.ReadUInt16();
			for (int i = 0; i < ccv; i++)
			{
				byte red = context.ReadByte();
				byte green = context.ReadByte();
				byte blue = context.ReadByte();
				byte alpha = context.ReadByte();
				// FromArgb takes alpha first, while the record stores it last.
				_colors.Add(Color.FromArgb(alpha, red, green, blue));
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ClrtClient; }
		}
		private List<Color> _colors = new List<Color>();

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.WriteUInt16((ushort)_colors.Count);
			foreach(var color in _colors)
			{
				context.Write(color.R);
				context.Write(color.G);
				context.Write(color.B);
				context.Write(color.A);
			}
		}
	}
}
