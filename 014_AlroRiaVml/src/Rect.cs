namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using AlroRia.Core.Serialization;

	/// <summary>
	/// Rectangle shape, with only the shared shape attributes and children.
	/// </summary>
	internal class Rect : ShapeBase
	{
		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "rect"))
			{
				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "rect"))
			{
				this.WriteXmlContent(c);
			}
		}
	}
}
