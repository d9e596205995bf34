/*
 * Keeps a list of index and text pairs plus an optional point count. They are read and written as
 * a run of pt elements under whatever element name the caller passes, so one body serves both
 * strLit and a reference's strCache. NewStringLiteral builds one from consecutive numbers.
 */
using System.Collections.Generic;
using System.Globalization;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Texts given in place ("strLit"), also the cache of a reference ("strCache"): each point is
	/// kept with its index.
	/// </summary>
	public class StringLiteral : DataSource, IOfficeXmlSerializableAs
	{
		/// <summary>
		/// Pairs stay in file order, and the indices are taken as given, with no check against the
		/// point count.
		/// </summary>
		private readonly List<KeyValuePair<int, string>> _points = new List<KeyValuePair<int, string>>();

		private int? _pointCount;

		public List<KeyValuePair<int, string>> Points
		{
			get { return this._points; }
		}

		public int? PointCount
		{
			get { return this._pointCount; }
			set { this._pointCount = value; }
		}

		/// <summary>
		/// The numbers first, first + 1, ... as count texts, standing for categories that have no
		/// names.
		/// </summary>
		public static StringLiteral NewStringLiteral(int first, int count)
		{
			StringLiteral literal = new StringLiteral();
			literal._pointCount = count;
			for (int i = 0; i < count; i++)
			{
				// Keys start at 0 while the texts start at first: NewStringLiteral(1, 3) gives
				// (0,"1"), (1,"2"), (2,"3"). With a count of 0 or less the list stays empty, but
				// PointCount is still set to that count.
				literal._points.Add(new KeyValuePair<int, string>(i, (first + i).ToString(CultureInfo.InvariantCulture)));
			}
			return literal;
		}

		protected override void ReadXmlCore(ReadContext context)
		{
			this.ReadXmlAs("strLit", context);
		}

		protected override void WriteXmlCore(WriteContext context)
		{
			this.WriteXmlAs("strLit", context);
		}

		// CT_StrData
		public void ReadXmlAs(string name, ReadContext context)
		{
			using (ReadContext c = context.Read(name))
			{
				this._pointCount = c.ReadOptionalElementIntegerAttribute("ptCount");
				// Clearing first makes a second read replace the points rather than add to them.
				this._points.Clear();
				while (c.ReaderLocalName == "pt")
				{
					using (ReadContext p = c.Read("pt"))
					{
						this._points.Add(new KeyValuePair<int, string>(p.GetInteger("idx"), p.ReadElementString("v")));
					}
				}
			}
		}

		public void WriteXmlAs(string name, WriteContext context)
		{
			using (WriteContext c = context.Write(name))
			{
				c.WriteOptionalElementIntegerAttribute("ptCount", this._pointCount);
				foreach (KeyValuePair<int, string> point in this._points)
				{
					using (WriteContext p = c.Write("pt"))
					{
						p.SetInteger("idx", point.Key);
						p.WriteElementString("v", point.Value);
					}
				}
			}
		}
	}
}
