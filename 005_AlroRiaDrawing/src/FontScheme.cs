using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The fonts of a theme ("fontScheme"): the major font set for headings and the minor one for
	/// body text.
	/// </summary>
	public class FontScheme : IOfficeXmlSerializable
	{
		string name;
		FontCollection majorFont = new FontCollection ();
		FontCollection minorFont = new FontCollection ();
		OfficeArtExtensionList extLst;

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public FontCollection MajorFont {
			get { return majorFont; }
			set { majorFont = value; }
		}

		public FontCollection MinorFont {
			get { return minorFont; }
			set { minorFont = value; }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("fontScheme")) {
				Name = child.GetString ("name");
				MajorFont = child.ReadElementAs<FontCollection> ("majorFont");
				MinorFont = child.ReadElementAs<FontCollection> ("minorFont");
				extLst = child.ReadOptionalElement<OfficeArtExtensionList> ("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("fontScheme")) {
				child.SetString ("name", Name);
				child.WriteElementAs (MajorFont, "majorFont");
				child.WriteElementAs (MinorFont, "minorFont");
				child.WriteOptionalElement (extLst);
			}
		}
	}
}
