using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The name of the user who saved the file last, as an XLUnicodeString padded with spaces to
	/// 112 bytes.
	/// </summary>
	internal class WriteAccessRecord : BiffRecord
	{
		private const int Length = 112;
		private byte[] _data;

		public WriteAccessRecord()
		{
		}

		public WriteAccessRecord(string userName)
		{
			if (userName.Length > 54)
				userName = userName.Substring(0, 54);
			_data = Enumerable.Repeat((byte)' ', Length).ToArray();
			_data[0] = (byte)userName.Length;
			_data[2] = 1;
			Encoding.Unicode.GetBytes(userName).CopyTo(_data, 3);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.WriteAccess; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_data);
		}
	}
}
