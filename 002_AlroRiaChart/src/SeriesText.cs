using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The name of a series ("tx"): either a reference to the cell holding it or the text itself.
	/// </summary>
	public class SeriesText : IOfficeXmlSerializable
	{
		private StringReference _reference;

		private string _value;

		public SeriesText()
		{
		}

		public SeriesText(string value)
		{
			this._value = value;
		}

		public StringReference Reference
		{
			get { return this._reference; }
			set { this._reference = value; }
		}

		public string Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		// CT_SerTx
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("tx"))
			{
				if (c.ReaderLocalName == "strRef")
				{
					this._reference = c.ReadElement<StringReference>();
				}
				else
				{
					this._value = c.ReadOptionalElementString("v");
				}
			}
		}

		/// <summary>
		/// A reference, when there is one, is written instead of the text.
		/// </summary>
		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("tx"))
			{
				if (this._reference != null)
				{
					c.WriteElement(this._reference);
				}
				else
				{
					c.WriteOptionalElementString("v", this._value);
				}
			}
		}
	}
}
