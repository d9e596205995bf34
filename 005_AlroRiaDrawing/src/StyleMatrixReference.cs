using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A reference into the theme's line, fill or effect styles ("lnRef", "fillRef", "effectRef"):
	/// the style's index and the colour that stands for its placeholder colour.
	/// </summary>
	public class StyleMatrixReference : IOfficeXmlSerializableAs
	{
		uint idx;
		ColorBase color;

		public uint Index { get { return idx; } set { idx = value; } }
		public ColorBase Color { get { return color; } set { color = value; } }

		void IOfficeXmlSerializableAs.ReadXmlAs (string name, ReadContext context)
		{
			using (var child = context.Read (name)) {
				Index = child.GetOptionalUInteger ("idx", 0);
				Color = ColorBase.ReadOptionalColor (child);
			}
		}

		void IOfficeXmlSerializableAs.WriteXmlAs (string name, WriteContext context)
		{
			using (var child = context.Write (name)) {
				child.SetInteger ("idx", Index);
				child.WriteOptionalElement (Color);
			}
		}
	}
}
