/*
 * Holds the settings of an Office callout element in nullable fields and copies each one to and
 * from a callout element in the Office namespace. Reading and writing handle the attributes in the
 * same order. Only ext is looked up in the VML namespace; the other attributes are unqualified.
 * Every property is nullable and is read through the optional getters.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;
using System;

namespace AlroRia.Vml.Drawing
{
	public class Callout : ShapeElement
	{
		Ext? _ext;
		bool? _on;
		Angle? _angle;
		string _gap;
		string _drop;
		string _distance;
		bool? _lengthspecified;
		bool? _accentbar;
		bool? _textborder;
		bool? _minusy;
		bool? _minusx;
		string _type;
		string _length;
		bool? _dropauto;

		/// <summary>
		/// The properties are plain pass-throughs to their fields with no validation, so any string
		/// set on Gap, Drop, Distance, Type or Length is written unchanged.
		/// </summary>
		public Ext? Ext
		{
			get { return this._ext; }
			set { this._ext = value; }
		}

		public bool? On
		{
			get { return this._on; }
			set { this._on = value; }
		}

		public Angle? Angle
		{
			get { return this._angle; }
			set { this._angle = value; }
		}

		public string Gap
		{
			get { return this._gap; }
			set { this._gap = value; }
		}

		public string Drop
		{
			get { return this._drop; }
			set { this._drop = value; }
		}

		public string Distance
		{
			get { return this._distance; }
			set { this._distance = value; }
		}

		public bool? Minusx
		{
			get { return this._minusx; }
			set { this._minusx = value; }
		}

		public bool? Minusy
		{
			get { return this._minusy; }
			set { this._minusy = value; }
		}

		public bool? Textborder
		{
			get { return this._textborder; }
			set { this._textborder = value; }
		}

		public bool? Accentbar
		{
			get { return this._accentbar; }
			set { this._accentbar = value; }
		}

		public bool? Lengthspecified
		{
			get { return this._lengthspecified; }
			set { this._lengthspecified = value; }
		}

		public string Type
		{
			get { return this._type; }
			set { this._type = value; }
		}

		public string Length
		{
			get { return this._length; }
			set { this._length = value; }
		}

		public bool? Dropauto
		{
			get { return this._dropauto; }
			set { this._dropauto = value; }
		}

		/// <summary>
		/// Each read assigns every property, so values from an earlier read are replaced by what
		/// the current element carries.
		/// </summary>
		internal override void ReadXmlCore(ReadContext context)
		{
			using (var c = context.Read(VmlConstants.OfficeNamespace + "callout"))
			{
				// ext is qualified with the VML namespace while the other attributes are not, and
				// WriteXmlCore must use the same qualification for the output to match the input.
				this.Ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
				this.On = c.GetOptionalBoolean("on");
				this.Type = c.GetOptionalString("type");
				this.Gap = c.GetOptionalString("gap");
				this.Angle = c.GetOptionalEnum<Angle>("angle");
				this.Dropauto = c.GetOptionalBoolean("dropauto");
				this.Drop = c.GetOptionalString("drop");
				this.Distance = c.GetOptionalString("distance");
				this.Lengthspecified = c.GetOptionalBoolean("lengthspecified");
				this.Length = c.GetOptionalString("length");
				this.Accentbar = c.GetOptionalBoolean("accentbar");
				this.Textborder = c.GetOptionalBoolean("textborder");
				this.Minusx = c.GetOptionalBoolean("minusx");
				this.Minusy = c.GetOptionalBoolean("minusy");
			}

		}

		/// <summary>
		/// Attributes are written in the same order ReadXmlCore reads them, so keep both lists in
		/// step when adding a setting.
		/// </summary>
		internal override void WriteXmlCore(WriteContext context)
		{
			using (var c = context.Write(VmlConstants.OfficeNamespace + "callout"))
			{
				c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", this.Ext);
				c.SetOptionalBoolean("on", this.On);
				c.SetOptionalString("type", this.Type);
				c.SetOptionalString("gap", this.Gap);
				c.SetOptionalEnum<Angle>("angle", this.Angle);
				c.SetOptionalBoolean("dropauto", this.Dropauto);
				c.SetOptionalString("drop", this.Drop);
				c.SetOptionalString("distance", this.Distance);
				c.SetOptionalBoolean("lengthspecified", this.Lengthspecified);
				c.SetOptionalString("length", this.Length);
				c.SetOptionalBoolean("accentbar", this.Accentbar);
				c.SetOptionalBoolean("textborder", this.Textborder);
				c.SetOptionalBoolean("minusx", this.Minusx);
				c.SetOptionalBoolean("minusy", this.Minusy);
			}
		}
	}
}
