/*
 * Holds the four theme references of a shape and reads and writes them as one style element. The
 * line, fill and effect references share one type and are told apart only by the element name
 * passed in. The font reference supplies its own element name. All four are required and are read
 * and written in a fixed order.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The theme styles a shape takes ("style"): its line, fill, effect and font references, in
	/// that order. The children are DrawingML.
	/// </summary>
	public class ShapeStyle : IOfficeXmlSerializable
	{
		StyleMatrixReference lnRef, fillRef, effectRef;
		FontReference fontRef;

		public StyleMatrixReference LineReference { get { return lnRef; } set { lnRef = value; } }
		public StyleMatrixReference FillReference { get { return fillRef; } set { fillRef = value; } }
		public StyleMatrixReference EffectReference { get { return effectRef; } set { effectRef = value; } }
		public FontReference FontReference { get { return fontRef; } set { fontRef = value; } }

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("style")) {
				LineReference = child.ReadElementAs<StyleMatrixReference> ("lnRef");
				FillReference = child.ReadElementAs<StyleMatrixReference> ("fillRef");
				EffectReference = child.ReadElementAs<StyleMatrixReference> ("effectRef");
				// No name is passed here because FontReference reads its own element rather than
				// taking one from the caller.
				FontReference = child.ReadElement<FontReference> ();
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.WriteAndSwitch ("style", DrawingConstants.DrawingNamespace)) {
				child.WriteElementAs (LineReference, "lnRef");
				child.WriteElementAs (FillReference, "fillRef");
				child.WriteElementAs (EffectReference, "effectRef");
				child.WriteElement (FontReference);
			}
		}
	}
}
