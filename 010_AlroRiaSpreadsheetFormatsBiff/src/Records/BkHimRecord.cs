using System.Collections.Generic;
using System.Linq;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The background picture of a sheet [MS-XLS 2.4.19]: its format (0x09 a bitmap, 0x0E the
	/// picture file as it is), a reserved field, its length and the bytes, going on in continue
	/// records.
	/// </summary>
	internal class BkHimRecord : WorksheetLevelRecord
	{
		private ushort _cf = 0x0E;
		private byte[] _data;
		private byte[] _image;

		public BkHimRecord()
		{
		}

		private BkHimRecord(byte[] data)
		{
			_data = data;
		}

		/// <summary>
		/// The record and its continue records for the picture.
		/// </summary>
		public static IEnumerable<BiffRecord> GetRecords(Blip background)
		{
			var bytes = new List<byte> { 0x0E, 0, 0, 0 };
			bytes.AddRange(System.BitConverter.GetBytes(background.Bytes.Length));
			bytes.AddRange(background.Bytes);
			return ContinueRecordHelper.GetRecords((length, first) => new BkHimRecord(first), bytes.ToArray());
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BkHim; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}

		public override void ReadWithContinue()
		{
			byte[] all = _data.Concat(GetFollowingContinueRecords().SelectMany(c => c.Buffer)).ToArray();
			_cf = System.BitConverter.ToUInt16(all, 0);
			_image = all.Skip(8).Take(System.BitConverter.ToInt32(all, 4)).ToArray();
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_data);
		}

		/// <summary>
		/// The picture type is told from its first bytes.
		/// </summary>
		internal override void Apply(BiffReaderWorksheetContext context)
		{
			string extension = _image.Length > 1 && _image[0] == 0x89 ? ".png" : _image.Length > 1 && _image[0] == 0xFF && _image[1] == 0xD8 ? ".jpeg" : ".dib";
			context.Worksheet.Background = new Blip(_image, extension);
		}
	}
}
