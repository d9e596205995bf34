/*
 * Serializes the "upDownBars" element, which holds a gap width, optional up-bar and down-bar
 * children and an extension list. Reading and writing visit the children in the same order:
 * gapWidth, upBars, downBars, then extLst. Each bar is passed its own element name, because
 * UpDownBar takes its name from the caller. Both interface methods are implemented explicitly, so
 * they can only be called through IOfficeXmlSerializable.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	public class UpDownBars : IOfficeXmlSerializable
	{
		#region Private Member Variables

		private ExtensionElement _extension;
		private UpDownBar downBars;
		private int gapWidth;
		private UpDownBar upBars;

		#endregion Private Member Variables

		public ExtensionElement Extension { get { return _extension; } set { _extension = value; } }
		public int GapWidth { get { return gapWidth; } set { gapWidth = value; } }

		public UpDownBar UpBars { get { return upBars; } set { upBars = value; } }
		public UpDownBar DownBars { get { return downBars; } set { downBars = value; } }

		// CT_UpDownBars

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext childcontext = context.Read("upDownBars"))
			{
				// 150 is passed as the default for a missing gapWidth element.
				GapWidth = childcontext.ReadOptionalElementIntegerAttribute("gapWidth", 150);

				// Up bars must be read before down bars to follow the element order that WriteXml
				// produces.
				UpBars = childcontext.ReadOptionalElementAs<UpDownBar>("upBars");
				DownBars = childcontext.ReadOptionalElementAs<UpDownBar>("downBars");

				Extension = childcontext.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext childcontext = context.Write("upDownBars"))
			{
				// Passes the same default of 150 as the read side. Keep the two values in step so
				// that a value read in is written back out unchanged.
				childcontext.WriteOptionalElementIntegerAttribute("gapWidth", GapWidth, 150);

				childcontext.WriteOptionalElementAs(UpBars, "upBars");
				childcontext.WriteOptionalElementAs(DownBars, "downBars");

				childcontext.WriteOptionalElement(Extension);
			}
		}
	}
}
