/*
 * Holds Latin, East Asian and complex-script font families plus any number of supplemental fonts,
 * and maps them to an element whose name the caller passes. Reading fills the three families
 * through TextFont helpers in the order latin, ea, cs, then collects the supplemental fonts.
 * Writing emits everything in the same order.
 */
using System.Collections.Generic;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class FontCollection : IOfficeXmlSerializableAs
	{

		FontFamily latin;
		FontFamily ea;
		FontFamily cs;

		List<SupplementalFont> supplementalFonts = new List<SupplementalFont>();

		public FontFamily Latin {
			get { return latin; }
			set { latin = value; }
		}
		public FontFamily EastAsian {
			get { return ea; }
			set { ea = value; }
		}
		public FontFamily ComplexScript {
			get { return cs; }
			set { cs = value; }
		}

		public List<SupplementalFont> SupplementalFonts {
			get { return supplementalFonts; }
			set { supplementalFonts = value; }
		}

		void IOfficeXmlSerializableAs.ReadXmlAs (string name, ReadContext context)
		{
			using (var child = context.Read (name)) {
				this.Latin = TextFont.ReadFontfamily("latin",child);
				this.EastAsian = TextFont.ReadFontfamily ("ea", child);
				this.ComplexScript = TextFont.ReadFontfamily ("cs", child);

				// Consecutive "font" elements are appended to the existing list rather than
				// replacing it, so fonts already held stay ahead of the new ones. The loop ends at
				// the first element with any other name.
				while (child.ReaderLocalName == "font") {
					this.SupplementalFonts.Add (child.ReadElement<SupplementalFont> ());
				}
				child.WarnIf ("ext");
			}
		}

		void IOfficeXmlSerializableAs.WriteXmlAs (string name, WriteContext context)
		{
			using (var child = context.Write (name)) {
				TextFont.WriteFontFamily (this.Latin, "latin",child);
				TextFont.WriteFontFamily (this.EastAsian, "ea", child);
				TextFont.WriteFontFamily (this.ComplexScript, "cs", child);
				foreach (var i in this.SupplementalFonts) child.WriteElement (i);
				child.WarnIf ("ext");
			}
		}
	}
}
