/*
 * Holds the look of one surface of a 3D chart and round-trips it through XML. ReadXmlAs and
 * WriteXmlAs take the element name from their caller, so one class serves every surface, and both
 * visit thickness, spPr, pictureOptions and extLst in the same order. The setters raise
 * property-changed notices.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The floor or a wall of a 3D chart ("floor", "sideWall", "backWall"); the owner gives the
	/// element name. The thickness may be a percentage and is kept as text.
	/// </summary>
	public class Surface : ViewModelBase, IOfficeXmlSerializableAs, IShape
	{
		private string _thickness;

		private ShapeProperties _spPr;

		private PictureOptions _pictureOptions;

		/// <summary>
		/// Has no property; it is kept only so that it can be written back unchanged.
		/// </summary>
		private ExtensionElement _extLst;

		public string Thickness
		{
			get { return this._thickness; }
			set { this._thickness = value; base.notifyPropertyChanged("Thickness"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		public PictureOptions PictureOptions
		{
			get { return this._pictureOptions; }
			set { this._pictureOptions = value; base.notifyPropertyChanged("PictureOptions"); }
		}

		// CT_Surface
		public void ReadXmlAs(string name, ReadContext context)
		{
			// The children are read one after another in this fixed order, which must match
			// WriteXmlAs.
			using (ReadContext c = context.Read(name))
			{
				this._thickness = c.ReadOptionalElementStringAttribute("thickness");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._pictureOptions = c.ReadOptionalElement<PictureOptions>("pictureOptions");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		public void WriteXmlAs(string name, WriteContext context)
		{
			using (WriteContext c = context.Write(name))
			{
				// Writing in the same order as the read keeps the output in schema order.
				c.WriteOptionalElementStringAttribute("thickness", this._thickness);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElement(this._pictureOptions);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
