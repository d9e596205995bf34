using System.Collections.Generic;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The extended properties of an XF record [MS-XLS 2.4.355]: its future record header, the
	/// index of the XF, then the properties (full colours, gradient, font scheme, indent). Reading
	/// attaches the record to its XF.
	/// </summary>
	internal class XfExtRecord : BiffRecord
	{
		private FrtHeader _frtHeader = FrtHeader.Create((ushort)BiffRecordType.XFExt, 0);
		private ushort _ixfe;
		private readonly List<ExtProp> _properties = new List<ExtProp>();

		public XfExtRecord()
		{
		}

		public XfExtRecord(IEnumerable<ExtProp> properties)
		{
			_properties.AddRange(properties);
		}

		public XFRecord XFRecord { get; set; }

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.XFExt; }
		}

		public T GetPropertyValue<T>(ExtPropType type) where T : ExtPropValueBase
		{
			foreach (ExtProp property in _properties)
				if (property.extType == type)
					return (T)property.value;
			return null;
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			BinaryReader reader = context.Reader;
			_frtHeader.Read(reader);
			reader.ReadUInt16();
			_ixfe = reader.ReadUInt16();
			reader.ReadUInt16();
			int count = reader.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				var property = new ExtProp();
				property.Read(reader);
				_properties.Add(property);
			}
			if (_ixfe < context.XFRecords.Count)
				context.XFRecords[_ixfe].ExtRecord = this;
		}

		/// <summary>
		/// The XF is written before, so its index is its place among the XFs written.
		/// </summary>
		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			_ixfe = (ushort)context.XFRecords.IndexOf(XFRecord);
			BinaryWriter writer = context.Writer;
			_frtHeader.Write(writer);
			writer.Write((ushort)0);
			writer.Write(_ixfe);
			writer.Write((ushort)0);
			writer.Write((ushort)_properties.Count);
			foreach (ExtProp property in _properties)
				property.Write(writer);
		}
	}
}
