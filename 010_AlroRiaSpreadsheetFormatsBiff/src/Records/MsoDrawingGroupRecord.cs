using System.IO;
using System.Linq;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The drawing group of the workbook: an OfficeArtDggContainer holding the pictures of all
	/// sheets, its bytes going on in the continue records that follow.
	/// </summary>
	internal class MsoDrawingGroupRecord : BiffRecord, IWorkbookPass1Record
	{
		private byte[] _data;

		public MsoDrawingGroupRecord()
		{
		}

		public MsoDrawingGroupRecord(byte[] data)
		{
			_data = data;
		}

		/// <summary>
		/// The container, read once the continue records are known.
		/// </summary>
		public OfficeArtDggContainer ChildRecord { get; private set; }

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.MsoDrawingGroup; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}

		public override void ReadWithContinue()
		{
			byte[] all = _data.Concat(GetFollowingContinueRecords().SelectMany(c => c.Buffer)).ToArray();
			using (var reader = new BinaryReader(new MemoryStream(all)))
				ChildRecord = (OfficeArtDggContainer)OfficeArtRecord.ReadRecord(new OfficeArtReadContext(reader, new System.Collections.Generic.Dictionary<int, ObjRecord>(), new System.Collections.Generic.Dictionary<int, TxORecord>()));
		}

		public void Apply(BiffReaderWorkbookContext context)
		{
			context.DrawingGroup = this;
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_data);
		}
	}
}
