/*
 * Keeps one custom property of a worksheet across a BigName record and ContinueBigName records.
 * Writing puts the name as an XLUnicodeString, then the value as UTF-16 bytes, and cuts those
 * bytes into pieces of at most MaxRecordContentSize. Reading keeps each record's raw bytes. Apply
 * joins them with the following continue records and then parses the name and value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A custom property of a sheet: its name, then its value as UTF-16 text, going on in
	/// ContinueBigName records.
	/// </summary>
	internal class BigNameRecord : WorksheetLevelRecord
	{
		private byte[] _data;

		public BigNameRecord()
		{
		}

		private BigNameRecord(byte[] data)
		{
			_data = data;
		}

		public static IEnumerable<BiffRecord> GetBigNameRecords(KeyValuePair<string, string> property)
		{
			var stream = new MemoryStream();
			using (var writer = new BinaryWriter(stream))
			{
				XLUnicodeString name = property.Key;
				name.Write(writer);
				// A null value is written as no bytes, so it reads back as an empty string.
				writer.Write(Encoding.Unicode.GetBytes(property.Value ?? string.Empty));
			}
			byte[] bytes = stream.ToArray();
			// Bytes 2.5 times MaxRecordContentSize long give three records: one BigName and two
			// ContinueBigName.
			for (int i = 0; i < bytes.Length; i += BiffWriterWorkbookContext.MaxRecordContentSize)
			{
				byte[] part = bytes.Skip(i).Take(BiffWriterWorkbookContext.MaxRecordContentSize).ToArray();
				yield return i == 0 ? (BiffRecord)new BigNameRecord(part) : new ContinueBigNameRecord(part);
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.BigName; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_data = context.ReadBytes(length);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			context.Write(_data);
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			// The value can run past this record, so the data of the following ContinueBigName
			// records is appended before parsing.
			byte[] all = _data.Concat(GetFollowingRecords<ContinueBigNameRecord>().SelectMany(r => r.Data)).ToArray();
			using (var reader = new BinaryReader(new MemoryStream(all)))
			{
				var name = new XLUnicodeString();
				name.Read(reader);
				// The value is everything after the name, since it has no length field of its own.
				string value = Encoding.Unicode.GetString(reader.ReadBytes((int)(all.Length - reader.BaseStream.Position)));
				context.Worksheet.CustomProperties.Add(new KeyValuePair<string, string>(name, value));
			}
		}
	}
}
