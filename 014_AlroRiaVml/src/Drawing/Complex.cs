/*
 * A complex child element of a shape. Its only content is the optional VML-qualified ext
 * attribute, read and written under an unqualified element name.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
	class Complex : ShapeElement
	{
		Ext? _ext;

		internal override void ReadXmlCore(ReadContext context)
		{
			using (var c = context.Read("complex"))
			{
				this._ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (var c = context.Write("complex"))
			{
				c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", this._ext);
			}
		}
	}
}
