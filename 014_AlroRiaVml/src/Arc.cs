/*
 * Reads and writes an arc element: its optional start and end angles, then the shared attributes
 * and child elements that ShapeBase handles.
 */
namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using System.Runtime.CompilerServices;
	using AlroRia.Core.Serialization;
	using AlroRia.Core;

	internal class Arc : ShapeBase
	{
		double? _startAngle, _endAngle;

		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "arc"))
			{
				// The angles are taken before ReadXmlContent runs, and WriteXml mirrors this
				// order: angles first, then the shape content.
				this._startAngle = c.GetOptionalDouble("startAngle");
				this._endAngle = c.GetOptionalDouble("endAngle");

				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "arc"))
			{
				c.SetOptionalDouble("startAngle", this._startAngle);
				c.SetOptionalDouble("endAngle", this._endAngle);

				this.WriteXmlContent(c);
			}
		}
	}
}
