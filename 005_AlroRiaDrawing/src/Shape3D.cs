/*
 * Holds a shape's 3D settings and reads and writes them as one sp3d element, attributes first and
 * then child elements in a fixed order. The numeric attributes default to 0 and the material to
 * warmMatte. Reading and writing pass the same defaults, so both sides agree on them.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The 3D form of a shape ("sp3d"): its depth, extrusion height and contour width in EMU, a
	/// material, the two bevels and the extrusion and contour colours.
	/// </summary>
	public class Shape3D : IOfficeXmlSerializable
	{
		/// <summary>
		/// All three lengths are in EMU and are 0 when their attribute is absent.
		/// </summary>
		long z, extrusionH, contourW;
		string prstMaterial = "warmMatte";
		Bevel bevelT, bevelB;
		ColorBase extrusionClr, contourClr;
		OfficeArtExtensionList extLst;

		public long Z { get { return z; } set { z = value; } }
		public long ExtrusionHeight { get { return extrusionH; } set { extrusionH = value; } }
		public long ContourWidth { get { return contourW; } set { contourW = value; } }
		public string PresetMaterial { get { return prstMaterial; } set { prstMaterial = value; } }
		public Bevel BevelTop { get { return bevelT; } set { bevelT = value; } }
		public Bevel BevelBottom { get { return bevelB; } set { bevelB = value; } }
		public ColorBase ExtrusionColor { get { return extrusionClr; } set { extrusionClr = value; } }
		public ColorBase ContourColor { get { return contourClr; } set { contourClr = value; } }

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("sp3d")) {
				Z = child.GetOptionalInteger64 ("z", 0);
				ExtrusionHeight = child.GetOptionalInteger64 ("extrusionH", 0);
				ContourWidth = child.GetOptionalInteger64 ("contourW", 0);
				// This default must stay equal to the field initializer and to the one passed in
				// WriteXml, or an unset material would read and write differently.
				PresetMaterial = child.GetOptionalString ("prstMaterial", "warmMatte");
				BevelTop = child.ReadOptionalElementAs<Bevel> ("bevelT");
				BevelBottom = child.ReadOptionalElementAs<Bevel> ("bevelB");
				// Each colour sits inside a named wrapper element, so it goes through ColorBase's
				// As helpers rather than ReadOptionalElement. It is null when its wrapper is
				// absent.
				ExtrusionColor = ColorBase.ReadOptionalColorAs ("extrusionClr", child);
				ContourColor = ColorBase.ReadOptionalColorAs ("contourClr", child);
				// The extension list has no property; it is kept only so that it can be written
				// back.
				extLst = child.ReadOptionalElement<OfficeArtExtensionList> ("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("sp3d")) {
				child.SetOptionalInteger64 ("z", Z, 0);
				child.SetOptionalInteger64 ("extrusionH", ExtrusionHeight, 0);
				child.SetOptionalInteger64 ("contourW", ContourWidth, 0);
				child.SetOptionalString ("prstMaterial", PresetMaterial, "warmMatte");
				child.WriteOptionalElementAs (BevelTop, "bevelT");
				child.WriteOptionalElementAs (BevelBottom, "bevelB");
				// Null colours are skipped, so no empty wrapper element is written for them.
				if (ExtrusionColor != null)
					ExtrusionColor.WriteXmlAs (child, "extrusionClr");
				if (ContourColor != null)
					ContourColor.WriteXmlAs (child, "contourClr");
				child.WriteOptionalElement (extLst);
			}
		}
	}
}
