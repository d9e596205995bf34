/*
 * Holds a format code, a point count and a list of points, read and written under whatever element
 * name the caller gives. This lets the same class serve both inline numbers and a reference's
 * cache. As a data source of its own it uses the numLit name.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Numbers given in place ("numLit"), also the cache of a reference ("numCache").
	/// </summary>
	public class NumericLiteral : NumericDataSource, IOfficeXmlSerializableAs
	{
		private readonly List<NumericValue> _values = new List<NumericValue>();

		private string _formatCode;

		private int? _pointCount;

		/// <summary>
		/// The list itself is handed out, so edits made through it raise no ValueChanged.
		/// </summary>
		public List<NumericValue> Values
		{
			get { return this._values; }
		}

		public override IEnumerable<NumericValue> NumericValues
		{
			get { return this._values; }
		}

		public string FormatCode
		{
			get { return this._formatCode; }
			set { this._formatCode = value; }
		}

		/// <summary>
		/// The number of points, blank ones included; null when not given.
		/// </summary>
		public int? PointCount
		{
			get { return this._pointCount; }
			set { this._pointCount = value; }
		}

		protected override void ReadXmlCore(ReadContext context)
		{
			this.ReadXmlAs("numLit", context);
		}

		protected override void WriteXmlCore(WriteContext context)
		{
			this.WriteXmlAs("numLit", context);
		}

		// CT_NumData
		public void ReadXmlAs(string name, ReadContext context)
		{
			using (ReadContext c = context.Read(name))
			{
				this._formatCode = c.ReadOptionalElementString("formatCode");
				this._pointCount = c.ReadOptionalElementIntegerAttribute("ptCount");
				// Clearing first makes a re-read replace the points rather than append to them.
				this._values.Clear();
				this._values.AddRange(c.ReadOptionalWhile<NumericValue>("pt"));
			}
			// Raised after the element is closed, once all points are in place, so listeners see
			// the full list.
			this.OnValueChanged();
		}

		public void WriteXmlAs(string name, WriteContext context)
		{
			using (WriteContext c = context.Write(name))
			{
				c.WriteOptionalElementString("formatCode", this._formatCode);
				c.WriteOptionalElementIntegerAttribute("ptCount", this._pointCount);
				c.WriteElements(this._values);
			}
		}
	}
}
