/*
 * Reads and writes a formula, followed by an optional cached copy of its texts and an optional
 * extension list. The cache goes through StringLiteral under the element name strCache.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Texts taken from cells ("strRef"): the formula naming the cells and the texts last read
	/// from them.
	/// </summary>
	public class StringReference : DataSource
	{
		private string _formula;

		private StringLiteral _cache;

		private ExtensionElement _extension;

		public virtual string Formula
		{
			get { return this._formula; }
			set { this._formula = value; }
		}

		public StringLiteral Cache
		{
			get { return this._cache; }
			set { this._cache = value; }
		}

		protected override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("strRef"))
			{
				this._formula = c.ReadElementString("f");
				this._cache = c.ReadOptionalElementAs<StringLiteral>("strCache");
				this._extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		protected override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("strRef"))
			{
				// Writing goes through the virtual Formula property, so a subclass that overrides
				// it changes what is written. Reading sets the field directly.
				c.WriteElementString("f", this.Formula);
				c.WriteOptionalElementAs(this._cache, "strCache");
				c.WriteOptionalElement(this._extension);
			}
		}
	}
}
