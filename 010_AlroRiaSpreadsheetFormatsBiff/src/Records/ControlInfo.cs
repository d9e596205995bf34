/*
 * Reads and writes three 16-bit fields in ad, accel1, reserved2 order, keeping reserved2 so it
 * round-trips.
 */
using AlroRia.Spreadsheet.Formats.Biff;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ControlInfo
	{
		public void Read(BiffReaderContext context)
		{
			ad = context.ReadUInt16();
			accel1 = context.ReadInt16();
			reserved2 = context.ReadUInt16();

		}

		short accel1;
		ushort reserved2;
		ushort ad;

		public void Write(BiffWriterWorkbookContext context)
		{
			context.Write(ad);
			context.Write(accel1);
			context.Write(reserved2);
		}
	}
}
