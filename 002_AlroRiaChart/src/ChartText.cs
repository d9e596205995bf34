using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The text of a title or label ("tx"): a reference to a cell (a StringReference) or rich text
	/// (a TextBody written as "rich").
	/// </summary>
	public class ChartText : IOfficeXmlSerializable
	{
		private object _content;

		public ChartText()
		{
		}

		public ChartText(TextBody text)
		{
			this._content = text;
		}

		public object Content
		{
			get { return this._content; }
			set { this._content = value; }
		}

		// CT_Tx
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("tx"))
			{
				if (c.ReaderLocalName == "strRef")
				{
					this._content = c.ReadElement<StringReference>();
				}
				else
				{
					this._content = c.ReadOptionalElementAs<TextBody>("rich");
				}
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("tx"))
			{
				if (this._content is StringReference)
				{
					c.WriteElement((StringReference)this._content);
				}
				else
				{
					c.WriteOptionalElementAs(this._content as TextBody, "rich");
				}
			}
		}
	}
}
