/*
 * Holds and serializes the formatting of one series point: whether it inverts when negative, its
 * marker, the bubble 3D flag, its explosion, its shape and its picture options. ReadXml and
 * WriteXml handle the same elements in the same sequence. The index is the one required element;
 * every other one is optional and stays null when absent. Setters raise a change notification,
 * while reading assigns the fields directly.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The formatting of one point of a series ("dPt"), by the point's index.
	/// </summary>
	public class DataPoint : ViewModelBase, IOfficeXmlSerializable, IShape, IMarkerOwner
	{
		/// <summary>
		/// No range check is made, so a negative or out-of-range idx read from a file is kept and
		/// written back unchanged.
		/// </summary>
		private int _index;

		private bool? _invertIfNegative;

		private Marker _marker;

		private bool? _bubble3D;

		/// <summary>
		/// Null when the explosion element is absent, which is distinct from an explosion of 0.
		/// </summary>
		private int? _explosion;

		private ShapeProperties _spPr;

		private PictureOptions _pictureOptions;

		/// <summary>
		/// No property exposes the extension list, so it is only carried from a read to the next
		/// write.
		/// </summary>
		private ExtensionElement _extLst;

		public int Index
		{
			get { return this._index; }
			set { this._index = value; base.notifyPropertyChanged("Index"); }
		}

		public bool? InvertIfNegative
		{
			get { return this._invertIfNegative; }
			set { this._invertIfNegative = value; base.notifyPropertyChanged("InvertIfNegative"); }
		}

		public Marker Marker
		{
			get { return this._marker; }
			set { this._marker = value; base.notifyPropertyChanged("Marker"); }
		}

		public bool? Bubble3D
		{
			get { return this._bubble3D; }
			set { this._bubble3D = value; base.notifyPropertyChanged("Bubble3D"); }
		}

		public int? Explosion
		{
			get { return this._explosion; }
			set { this._explosion = value; base.notifyPropertyChanged("Explosion"); }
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

		// CT_DPt
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("dPt"))
			{
				this._index = c.ReadElementIntegerAttribute("idx");
				this._invertIfNegative = c.ReadOptionalElementBooleanAttribute("invertIfNegative");
				this._marker = c.ReadOptionalElement<Marker>("marker");
				this._bubble3D = c.ReadOptionalElementBooleanAttribute("bubble3D");
				this._explosion = c.ReadOptionalElementIntegerAttribute("explosion");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._pictureOptions = c.ReadOptionalElement<PictureOptions>("pictureOptions");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("dPt"))
			{
				// idx is always written, even when Index is 0, because the reader requires it.
				c.WriteElementIntegerAttribute("idx", this._index);
				c.WriteOptionalElementBooleanAttribute("invertIfNegative", this._invertIfNegative);
				c.WriteOptionalElement(this._marker);
				c.WriteOptionalElementBooleanAttribute("bubble3D", this._bubble3D);
				c.WriteOptionalElementIntegerAttribute("explosion", this._explosion);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElement(this._pictureOptions);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
