using System.Collections.Generic;
using System.Linq;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Numbers taken from cells ("numRef"): the formula naming the cells and the values last read
	/// from them.
	/// </summary>
	public class NumericReference : NumericDataSource
	{
		private string _formula;

		private NumericLiteral _cache;

		private ExtensionElement _extension;

		public virtual string Formula
		{
			get { return this._formula; }
			set { this._formula = value; }
		}

		public NumericLiteral Cache
		{
			get { return this._cache; }
			set { this._cache = value; }
		}

		/// <summary>
		/// The cached values; none while there is no cache.
		/// </summary>
		public override IEnumerable<NumericValue> NumericValues
		{
			get { return this._cache == null ? Enumerable.Empty<NumericValue>() : this._cache.NumericValues; }
		}

		protected override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("numRef"))
			{
				this._formula = c.ReadElementString("f");
				this._cache = c.ReadOptionalElementAs<NumericLiteral>("numCache");
				this._extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
			this.OnValueChanged();
		}

		protected override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("numRef"))
			{
				c.WriteElementString("f", this.Formula);
				c.WriteOptionalElementAs(this._cache, "numCache");
				c.WriteOptionalElement(this._extension);
			}
		}
	}
}
