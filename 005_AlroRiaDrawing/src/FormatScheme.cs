/*
 * Holds a theme's four style lists and carries them to and from a "fmtScheme" element. ReadXml
 * reads the optional name, then the lists in a fixed order: fills, lines, effects and background
 * fills. Each list is cleared before it is read, so reading into an existing scheme replaces its
 * contents instead of adding to them. WriteXml writes the lists back in the same order. The list
 * fields are readonly and exposed by reference, so callers edit them in place.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The style matrix of a theme ("fmtScheme"): the fills, lines, effects and background fills
	/// that style references point to by index, from subtle to intense.
	/// </summary>
	public class FormatScheme : IOfficeXmlSerializable
	{
		string name;
		readonly List<FillProperties> fillStyles = new List<FillProperties> ();
		readonly List<LineProperties> lineStyles = new List<LineProperties> ();
		readonly List<EffectStyleItem> effectStyles = new List<EffectStyleItem> ();
		readonly List<FillProperties> backgroundFillStyles = new List<FillProperties> ();

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public List<FillProperties> FillStyles { get { return fillStyles; } }
		public List<LineProperties> LineStyles { get { return lineStyles; } }
		public List<EffectStyleItem> EffectStyles { get { return effectStyles; } }
		public List<FillProperties> BackgroundFillStyles { get { return backgroundFillStyles; } }

		/// <summary>
		/// Clears the target, then reads fill after fill until ReadFillProperties returns null,
		/// which ends the list.
		/// </summary>
		static void ReadFills (ReadContext context, string name, List<FillProperties> fills)
		{
			fills.Clear ();
			using (var list = context.Read (name)) {
				FillProperties f;
				while ((f = FillProperties.ReadFillProperties (list)) != null)
					fills.Add (f);
			}
		}

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("fmtScheme")) {
				Name = child.GetOptionalString ("name");
				ReadFills (child, "fillStyleLst", fillStyles);
				// Line and effect lists go through ReadOptionalWhile, which collects the
				// consecutive "ln" or "effectStyle" children of the list element.
				lineStyles.Clear ();
				using (var list = child.Read ("lnStyleLst"))
					lineStyles.AddRange (list.ReadOptionalWhile<LineProperties> ("ln"));
				effectStyles.Clear ();
				using (var list = child.Read ("effectStyleLst"))
					effectStyles.AddRange (list.ReadOptionalWhile<EffectStyleItem> ("effectStyle"));
				ReadFills (child, "bgFillStyleLst", backgroundFillStyles);
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("fmtScheme")) {
				child.SetOptionalString ("name", Name);
				child.WriteOptionalElementList (fillStyles, "fillStyleLst", true);
				child.WriteOptionalElementList (lineStyles, "lnStyleLst", true);
				child.WriteOptionalElementList (effectStyles, "effectStyleLst", true);
				child.WriteOptionalElementList (backgroundFillStyles, "bgFillStyleLst", true);
			}
		}
	}
}
