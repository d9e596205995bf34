/*
 * Holds and serializes one "errBars" element. A read falls back to Both for the bar type and to
 * FixedValue for the value type when their elements are absent, so those two fields never hold a
 * missing state, and the write side passes them on unconditionally. The plus and minus sources are
 * read through NumericDataSource and written through Series.WriteNumericDataSource, each only when
 * set.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The error bars of a series ("errBars"): their direction, which side they show, and how
	/// their length is found (a fixed value, a percentage, deviations or custom values).
	/// </summary>
	public class ErrorBars : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private ErrorBarDirection? _direction;

		/// <summary>
		/// Not given an initial value, unlike _valueType, so a new instance holds the enum's
		/// default value until a read sets it.
		/// </summary>
		private ErrorBarType _type;

		/// <summary>
		/// FixedValue is both the initial value and the fallback in ReadXml, so a new instance and
		/// one read without errValType agree.
		/// </summary>
		private ErrValType _valueType = ErrValType.FixedValue;

		private bool? _noEndCap;

		private NumericDataSource _plus;

		private NumericDataSource _minus;

		private double? _value;

		private ShapeProperties _spPr;

		private ExtensionElement _extLst;

		public ErrorBarDirection? Direction
		{
			get { return this._direction; }
			set { this._direction = value; base.notifyPropertyChanged("Direction"); }
		}

		public ErrorBarType Type
		{
			get { return this._type; }
			set { this._type = value; base.notifyPropertyChanged("Type"); }
		}

		/// <summary>
		/// Internal, so code outside this assembly cannot change the value type from FixedValue
		/// except by reading a file.
		/// </summary>
		internal ErrValType ValueType
		{
			get { return this._valueType; }
			set { this._valueType = value; base.notifyPropertyChanged("ValueType"); }
		}

		public bool? NoEndCap
		{
			get { return this._noEndCap; }
			set { this._noEndCap = value; base.notifyPropertyChanged("NoEndCap"); }
		}

		/// <summary>
		/// The custom lengths above and below each point.
		/// </summary>
		public NumericDataSource Plus
		{
			get { return this._plus; }
			set { this._plus = value; base.notifyPropertyChanged("Plus"); }
		}

		public NumericDataSource Minus
		{
			get { return this._minus; }
			set { this._minus = value; base.notifyPropertyChanged("Minus"); }
		}

		public double? Value
		{
			get { return this._value; }
			set { this._value = value; base.notifyPropertyChanged("Value"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		// CT_ErrBars
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("errBars"))
			{
				this._direction = c.ReadOptionalElementEnumAttribute<ErrorBarDirection>("errDir");
				// A missing errBarType reads as Both, so after a read Type carries no trace of
				// whether the element was there.
				this._type = c.ReadOptionalElementEnumAttribute<ErrorBarType>("errBarType") ?? ErrorBarType.Both;
				this._valueType = c.ReadOptionalElementEnumAttribute<ErrValType>("errValType") ?? ErrValType.FixedValue;
				this._noEndCap = c.ReadOptionalElementBooleanAttribute("noEndCap");
				this._plus = NumericDataSource.ReadOptionalNumericDataSource("plus", c);
				this._minus = NumericDataSource.ReadOptionalNumericDataSource("minus", c);
				// val is read and written whatever errValType says, so a value stored alongside
				// custom sources is kept.
				this._value = c.ReadOptionalElementDoubleAttribute("val");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("errBars"))
			{
				c.WriteOptionalElementEnumAttribute("errDir", this._direction);
				c.WriteOptionalElementEnumAttribute<ErrorBarType>("errBarType", this._type);
				c.WriteOptionalElementEnumAttribute<ErrValType>("errValType", this._valueType);
				c.WriteOptionalElementBooleanAttribute("noEndCap", this._noEndCap);
				// Checked here so that a source left null writes no plus or minus wrapper.
				if (this._plus != null)
				{
					Series.WriteNumericDataSource("plus", this._plus, c);
				}
				if (this._minus != null)
				{
					Series.WriteNumericDataSource("minus", this._minus, c);
				}
				c.WriteOptionalElementDoubleAttribute("val", this._value);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
