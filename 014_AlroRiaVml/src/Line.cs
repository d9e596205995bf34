/*
 * Reads and writes the VML line element: the from and to attributes, then the shared shape content
 * through ShapeBase, inside the same element scope.
 */
namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using AlroRia.Core.Serialization;

	/// <summary>
	/// Straight line shape; its end points are kept as the strings read.
	/// </summary>
	internal class Line : ShapeBase
	{
		/// <summary>
		/// Kept unparsed, so the text read is written back as it was.
		/// </summary>
		string _from;
		string _to;

		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "line"))
			{
				this._from = c.GetOptionalString("from");
				this._to = c.GetOptionalString("to");

				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "line"))
			{
				c.SetOptionalString("from", this._from);
				c.SetOptionalString("to", this._to);

				this.WriteXmlContent(c);
			}
		}
	}
}
