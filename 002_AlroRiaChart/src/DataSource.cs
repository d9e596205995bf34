using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The data of a series or of its categories: a reference to cells or a literal, each writing
	/// its own element ("numRef", "numLit", "strRef", "strLit") inside the element that names its
	/// use, such as "cat" or "val".
	/// </summary>
	public abstract class DataSource : IOfficeXmlSerializable
	{
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			this.ReadXmlCore(context);
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			this.WriteXmlCore(context);
		}

		protected abstract void ReadXmlCore(ReadContext context);

		protected abstract void WriteXmlCore(WriteContext context);

		/// <summary>
		/// Reads the wrapper element of that name when it comes next, else returns null. A
		/// multi-level string reference is not kept and reads as null.
		/// </summary>
		internal static DataSource ReadOptionalDataSource(string name, ReadContext context)
		{
			if (context.ReaderLocalName != name)
			{
				return null;
			}
			using (ReadContext c = context.Read(name))
			{
				switch (c.ReaderLocalName)
				{
					case "numRef":
					case "numLit":
						return NumericDataSource.ReadContent(c);
					case "strRef":
						return c.ReadElement<StringReference>();
					case "strLit":
						return c.ReadElement<StringLiteral>();
					default:
						return null;
				}
			}
		}
	}
}
