/*
 * Holds how a 3D chart is viewed as six nullable settings plus an extension list, and each public
 * setter raises a property change. Reading and writing use optional elements in one fixed order.
 * Rotations and perspective are integers, the right-angle flag is a boolean, and height and depth
 * are texts.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// How a 3D chart is seen ("view3D"): its rotation, height and depth, right angled axes and
	/// perspective. Values not given are null. Height and depth may be given as percentages
	/// ("100%") and are kept as text.
	/// </summary>
	public class View3D : ViewModelBase, IOfficeXmlSerializable
	{
		private int? _rotX;

		/// <summary>
		/// Kept as text, so a value such as "100%" round-trips unchanged; nothing here parses or
		/// checks it.
		/// </summary>
		private string _hPercent;

		private int? _rotY;

		/// <summary>
		/// As with the height, this is passed through without parsing, so a caller that needs a
		/// number must convert it.
		/// </summary>
		private string _depthPercent;

		private bool? _rightAngleAxes;

		private int? _perspective;

		private ExtensionElement _extLst;

		public int? RotationX
		{
			get { return this._rotX; }
			set { this._rotX = value; base.notifyPropertyChanged("RotationX"); }
		}

		public string HeightPercent
		{
			get { return this._hPercent; }
			set { this._hPercent = value; base.notifyPropertyChanged("HeightPercent"); }
		}

		public int? RotationY
		{
			get { return this._rotY; }
			set { this._rotY = value; base.notifyPropertyChanged("RotationY"); }
		}

		public string DepthPercent
		{
			get { return this._depthPercent; }
			set { this._depthPercent = value; base.notifyPropertyChanged("DepthPercent"); }
		}

		public bool? RightAngleAxes
		{
			get { return this._rightAngleAxes; }
			set { this._rightAngleAxes = value; base.notifyPropertyChanged("RightAngleAxes"); }
		}

		public int? Perspective
		{
			get { return this._perspective; }
			set { this._perspective = value; base.notifyPropertyChanged("Perspective"); }
		}

		// CT_View3D
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			// The read order is rotX, hPercent, rotY, depthPercent, rAngAx, perspective, extLst,
			// matching the write below. Fields are set directly, so loading sends no
			// PropertyChanged.
			using (ReadContext c = context.Read("view3D"))
			{
				this._rotX = c.ReadOptionalElementIntegerAttribute("rotX");
				this._hPercent = c.ReadOptionalElementStringAttribute("hPercent");
				this._rotY = c.ReadOptionalElementIntegerAttribute("rotY");
				this._depthPercent = c.ReadOptionalElementStringAttribute("depthPercent");
				this._rightAngleAxes = c.ReadOptionalElementBooleanAttribute("rAngAx");
				this._perspective = c.ReadOptionalElementIntegerAttribute("perspective");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		/// <summary>
		/// Each setting is written with the same kind of optional writer it was read with, so
		/// integers, texts and flags keep their forms.
		/// </summary>
		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("view3D"))
			{
				c.WriteOptionalElementIntegerAttribute("rotX", this._rotX);
				c.WriteOptionalElementStringAttribute("hPercent", this._hPercent);
				c.WriteOptionalElementIntegerAttribute("rotY", this._rotY);
				c.WriteOptionalElementStringAttribute("depthPercent", this._depthPercent);
				c.WriteOptionalElementBooleanAttribute("rAngAx", this._rightAngleAxes);
				c.WriteOptionalElementIntegerAttribute("perspective", this._perspective);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
