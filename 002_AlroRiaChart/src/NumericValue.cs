using AlroRia.Core.Serialization;
using AlroRia.Core.Serialization.Internal;

namespace AlroRia.Chart
{
	/// <summary>
	/// One point of numeric data ("pt"): its index among the categories and its value.
	/// </summary>
	public class NumericValue : IOfficeXmlSerializable
	{
		private int _index;

		private double _value;

		private string _formatCode;

		public NumericValue()
		{
		}

		public NumericValue(int index, double value)
		{
			this._index = index;
			this._value = value;
		}

		public int Index
		{
			get { return this._index; }
			set { this._index = value; }
		}

		public double Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		/// <summary>
		/// The number format of this point alone, or null to use the one of its data.
		/// </summary>
		public string FormatCode
		{
			get { return this._formatCode; }
			set { this._formatCode = value; }
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("pt"))
			{
				this._index = c.GetInteger("idx");
				this._formatCode = c.GetOptionalString("formatCode");
				this._value = XmlValues.ParseDouble(c.ReadElementString("v"));
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("pt"))
			{
				c.SetInteger("idx", this._index);
				c.SetOptionalString("formatCode", this._formatCode);
				c.WriteElementString("v", XmlValues.DoubleToString(this._value));
			}
		}
	}
}
