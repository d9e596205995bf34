/*
 * Stores the single Office-qualified v attribute of an Office clippath element as raw text. It
 * reads v with the required getter and writes it back unchanged.
 */
using AlroRia.Core.Serialization;
using System.Text;
using AlroRia.Vml.Serialization;
using AlroRia.Vml.Presentation;

namespace AlroRia.Vml.Drawing
{
	class ClipPath : ShapeElement
	{
		string _v;

		internal override void ReadXmlCore(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.OfficeNamespace + "clippath"))
			{
				this._v = c.GetString(VmlConstants.OfficeNamespace + "v");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.OfficeNamespace + "clippath"))
			{
				c.SetString(VmlConstants.OfficeNamespace + "v", _v);
			}
		}
	}
}
