namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using AlroRia.Core.Serialization;

	/// <summary>
	/// Ellipse shape, with only the shared shape attributes and children.
	/// </summary>
	internal class Oval : ShapeBase
	{
		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "oval"))
			{
				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "oval"))
			{
				this.WriteXmlContent(c);
			}
		}
	}
}
