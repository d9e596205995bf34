/*
 * Holds the optional shape properties of one bar and reads or writes them inside an element named
 * by the caller, so one type serves both the up and down bar elements.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	public class UpDownBar : IOfficeXmlSerializableAs
	{
		private ShapeProperties _spPr;

		// CT_UpDownBar
		public void ReadXmlAs(string name, ReadContext context)
		{
			using (ReadContext childcontext = context.Read(name))
			{
				_spPr = childcontext.ReadOptionalElement<ShapeProperties>("spPr");
			}
		}

		public void WriteXmlAs(string name, WriteContext context)
		{
			using (WriteContext childcontext = context.Write(name))
			{
				childcontext.WriteOptionalElement(_spPr);
			}
		}
	}
}
