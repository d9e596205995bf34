/*
 * Reads and writes a colormru element, keeping its VML-qualified ext value and its colors list as
 * one unparsed string.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
	class ColorMru : IOfficeXmlSerializable
	{
		Ext? _Ext;
		string _colors;

		public void ReadXml(ReadContext context)
		{
			// The element name is used without a namespace here, unlike the Office-qualified
			// element names elsewhere.
			using (var c = context.Read("colormru"))
			{
				this._Ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
				this._colors = c.GetOptionalString("colors");
			}
		}


		public void WriteXml(WriteContext context)
		{
			using (var c = context.Write("colormru"))
			{
				c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", this._Ext);
				c.SetOptionalString("colors", this._colors);
			}
		}
	}
}
