/*
 * Holds a document theme and round-trips it. ReadXml fills the three schemes from themeElements
 * and keeps the object defaults and extension lists as read; WriteXml writes them back. The Name
 * and scheme setters raise change notifications through ViewModelBase, and ReadXml goes through
 * those setters, so bound views refresh on a read too.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A document theme ("theme"): its colour, font and format schemes, and the default shape, line
	/// and text definitions of new objects. Extra colour schemes and custom colours are not kept.
	/// </summary>
	public class Theme : ViewModelBase, IOfficeXmlSerializable
	{
		string name;
		/// <summary>
		/// Start as new schemes so a Theme built in code has non-null schemes before any read;
		/// ReadXml replaces them.
		/// </summary>
		ColorScheme colorScheme = new ColorScheme ();
		FontScheme fontScheme = new FontScheme ();
		FormatScheme formatScheme = new FormatScheme ();
		OfficeArtExtensionList themeElementsExtLst;
		DefaultShapeDefinition spDef, lnDef, txDef;
		OfficeArtExtensionList extLst;

		public string Name {
			get { return name; }
			set { name = value; notifyPropertyChanged ("Name"); }
		}

		public ColorScheme ColorScheme {
			get { return colorScheme; }
			set { colorScheme = value; notifyPropertyChanged ("ColorScheme"); }
		}

		public FontScheme FontScheme {
			get { return fontScheme; }
			set { fontScheme = value; notifyPropertyChanged ("FontScheme"); }
		}

		public FormatScheme FormatScheme {
			get { return formatScheme; }
			set { formatScheme = value; notifyPropertyChanged ("FormatScheme"); }
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("theme")) {
				// A missing name becomes "", and WriteXml always writes name, so a theme without
				// one gains name="" on a round trip.
				Name = child.GetOptionalString ("name", "");
				using (var elements = child.Read ("themeElements")) {
					// Required, and read in the order colour, font, format, as they must appear
					// inside themeElements.
					ColorScheme = elements.ReadElement<ColorScheme> ();
					FontScheme = elements.ReadElement<FontScheme> ();
					FormatScheme = elements.ReadElement<FormatScheme> ();
					themeElementsExtLst = elements.ReadOptionalElement<OfficeArtExtensionList> ("extLst");
				}
				// objectDefaults is optional, so it is opened only when current; otherwise the
				// three definitions are left as they were, null on a new Theme.
				if (child.ReaderLocalName == "objectDefaults")
					using (var defaults = child.Read ("objectDefaults")) {
						spDef = defaults.ReadOptionalElementAs<DefaultShapeDefinition> ("spDef");
						lnDef = defaults.ReadOptionalElementAs<DefaultShapeDefinition> ("lnDef");
						txDef = defaults.ReadOptionalElementAs<DefaultShapeDefinition> ("txDef");
					}
				child.WarnIf ("extraClrSchemeLst");
				child.WarnIf ("custClrLst");
				extLst = child.ReadOptionalElement<OfficeArtExtensionList> ("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("theme")) {
				child.SetString ("name", Name ?? "");
				using (var elements = child.Write ("themeElements")) {
					elements.WriteElement (ColorScheme);
					elements.WriteElement (FontScheme);
					elements.WriteElement (FormatScheme);
					elements.WriteOptionalElement (themeElementsExtLst);
				}
				// Written even when all three definitions are null, so a theme read without
				// objectDefaults gains an empty one.
				using (var defaults = child.Write ("objectDefaults")) {
					defaults.WriteOptionalElementAs (spDef, "spDef");
					defaults.WriteOptionalElementAs (lnDef, "lnDef");
					defaults.WriteOptionalElementAs (txDef, "txDef");
				}
				child.WriteOptionalElement (extLst);
			}
		}
	}
}
