namespace AlroRia.Vml
{
	using AlroRia.Vml.Serialization;
	using AlroRia.Core.Serialization;

	/// <summary>
	/// Rounded rectangle shape; the corner size is kept as the string read.
	/// </summary>
	internal class RoundRect : ShapeBase
	{
		string _arcsize;

		public override void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.VmlNamespace + "roundrect"))
			{
				this._arcsize = c.GetOptionalString("arcsize");

				this.ReadXmlContent(c);
			}
		}

		public override void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.VmlNamespace + "roundrect"))
			{
				c.SetOptionalString("arcsize", this._arcsize);

				this.WriteXmlContent(c);
			}
		}
	}
}
