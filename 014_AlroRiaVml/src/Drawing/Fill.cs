/*
 * Round-trips an Office fill element's ext and type values. Unlike Callout and Complex, this class
 * reads and writes ext without the VML namespace.
 */
namespace AlroRia.Vml.Drawing
{
	using AlroRia.Vml.Serialization;
	using AlroRia.Core.Serialization;

	internal class Fill : IOfficeXmlSerializable
	{
		Ext? _ext;
		FillType? _type;

		public void ReadXml(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.OfficeNamespace + "fill"))
			{
				this._ext = c.GetOptionalEnum<Ext>("ext");
				this._type = c.GetOptionalEnum<FillType>("type");
			}
		}

		public void WriteXml(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.OfficeNamespace + "fill"))
			{
				c.SetOptionalEnum<Ext>("ext", this._ext);
				c.SetOptionalEnum<FillType>("type", this._type);
			}
		}
	}
}
