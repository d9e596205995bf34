using System.IO;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A name of an external book [MS-XLS 2.4.105]: flags, then a body by kind: an OLE or DDE
	/// link, or a name of another workbook or of an add-in (4 reserved bytes, the name and its
	/// formula). Formulas refer to them by their 1-based place after their SupBook record.
	/// </summary>
	internal class ExternNameRecord : WorkbookLevelRecord
	{
		private const ushort Ole = 0x0008, OleLink = 0x0010;

		private ushort _flags;
		private ExternNameStructure _body;
		private string _addInName;

		public ExternNameRecord()
		{
		}

		/// <summary>
		/// The name of a function of an add-in, the index-th of its SupBook.
		/// </summary>
		public ExternNameRecord(Function function, ushort index)
		{
			_addInName = function.Name;
			if (BiffWriterWorkbookContext.Current != null)
				BiffWriterWorkbookContext.Current.AddExternName(function, index);
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ExternName; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_flags = context.ReadUInt16();
			if ((_flags & Ole) != 0)
				_body = new ExternOleDdeLink();
			else if ((_flags & OleLink) != 0)
				_body = new ExternDdeLinkNoOper();
			else
				_body = new ExternDocName();
			_body.Read(context.Reader);
		}

		/// <summary>
		/// An add-in name is followed by the formula #REF!, as Excel writes it.
		/// </summary>
		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;
			writer.Write(_flags);
			writer.Write(0u);
			((ShortXLUnicodeString)_addInName).Write(writer);
			writer.Write((ushort)2);
			writer.Write(FormulaTokenIdErr);
			writer.Write((byte)ErrorType.Reference);
		}

		private const byte FormulaTokenIdErr = 0x1C;

		public override void Apply(BiffReaderWorkbookContext context)
		{
			if (context.ExternalBookCount > 0)
				context.CurrentExternalBookContext.DefinedNames.Add(_body.Name);
		}
	}
}
