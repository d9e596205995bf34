/*
 * Holds a font collection index and an optional color and maps them to a "fontRef" element. "idx"
 * is an enum attribute and the color is an optional child read through
 * ColorBase.ReadOptionalColor; writing emits both in the same order.
 */
using System;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class FontReference : IOfficeXmlSerializable
	{
		ColorBase color;
		FontCollectionIndex idx;

		public FontCollectionIndex Index { get { return idx; } set { idx = value; } }

		public ColorBase Color { get { return color; } set { color = value; } }

		#region IOfficeXmlSerializable Members

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("fontRef")) {
				this.Index = child.GetEnum<FontCollectionIndex> ("idx");
				this.Color = ColorBase.ReadOptionalColor (child);
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("fontRef")) {

				child.SetEnum<FontCollectionIndex> ("idx", this.Index);
				child.WriteOptionalElement (this.Color);
			}
		}
		#endregion
	}
}
