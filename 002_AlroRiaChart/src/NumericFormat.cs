using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The number format of labels ("numFmt"), possibly linked to the format of the source cells.
	/// </summary>
	public class NumericFormat : IOfficeXmlSerializable
	{
		private string _formatCode;

		private bool? _sourceLinked;

		public string FormatCode
		{
			get { return this._formatCode; }
			set { this._formatCode = value; }
		}

		public bool? SourceLinked
		{
			get { return this._sourceLinked; }
			set { this._sourceLinked = value; }
		}

		/// <summary>
		/// The format code parsed, a new format on each get.
		/// </summary>
		public Format Format
		{
			get { return Format.Parse(this._formatCode); }
		}

		// CT_NumFmt
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("numFmt"))
			{
				this._formatCode = c.GetString("formatCode");
				this._sourceLinked = c.GetOptionalBoolean("sourceLinked");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("numFmt"))
			{
				c.SetString("formatCode", this._formatCode);
				c.SetOptionalBoolean("sourceLinked", this._sourceLinked);
			}
		}
	}
}
