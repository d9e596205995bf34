/*
 * Groups default shape properties, text body properties, list style and shape style under an
 * element whose name the caller passes, and raises a property-change notification whenever one is
 * replaced. Three of the four getters create an empty object on first read, so only ShapeStyle can
 * return null. Reading assigns through the setters, so each read raises four notifications.
 */
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	public class DefaultShapeDefinition : ViewModelBase, IOfficeXmlSerializableAs, IShape
	{
		ShapeProperties spPr;		public ShapeProperties ShapeProperties {
			get {
				if (spPr == null)
					spPr = new ShapeProperties ();
				return spPr;
			}
			set {
				spPr = value;
				this.notifyPropertyChanged ("ShapeProperties");
			}
		}

		TextBodyProperties bodyPr;		public TextBodyProperties TextBodyProperties {
			get {
				if (bodyPr == null)
					bodyPr = new TextBodyProperties ();
				return bodyPr;
			}
			set {
				bodyPr = value;
				this.notifyPropertyChanged ("TextBodyProperties");
			}
		}

		TextListStyle lstStyle;		public TextListStyle TextListStyle {
			get {
				if (lstStyle == null)
					lstStyle = new TextListStyle ();
				return lstStyle;
			}
			set {
				lstStyle = value;
				this.notifyPropertyChanged ("TextListStyle");
			}
		}

		ShapeStyle style;		public ShapeStyle ShapeStyle {
			get { return style; }
			set {
				style = value;
				this.notifyPropertyChanged ("ShapeStyle");
			}
		}

		void IOfficeXmlSerializableAs.ReadXmlAs (string name, ReadContext context)
		{
			using (var child = context.Read (name))
			{
				// The two required elements are read first, then the optional "lstStyle" and
				// "style"; writing follows the same order.
				this.ShapeProperties = child.ReadElement<ShapeProperties> ();
				this.TextBodyProperties = child.ReadElement<TextBodyProperties> ();
				this.TextListStyle = child.ReadOptionalElementAs<TextListStyle> ("lstStyle");
				this.ShapeStyle = child.ReadOptionalElement<ShapeStyle> ("style");
				child.WarnIf ("ext");
			}
		}

		void IOfficeXmlSerializableAs.WriteXmlAs (string name, WriteContext context)
		{
			using (var child = context.Write (name))
			{
				// Writing goes through the lazy getters, so a missing shape, body or list-style
				// object is written as a freshly created empty one.
				child.WriteElement (this.ShapeProperties);
				child.WriteElement (this.TextBodyProperties);
				child.WriteOptionalElementAs (this.TextListStyle, "lstStyle");
				child.WriteOptionalElement (this.ShapeStyle);
				child.WarnIf ("ext");
			}
		}
	}
}
