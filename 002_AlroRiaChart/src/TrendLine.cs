/*
 * Holds a trend line's name, shape, type, order, period, forward and backward extension, intercept
 * and display flags as observable properties. It reads and writes them in one fixed element
 * sequence. The type is linear both on construction and when the file gives none; every other
 * setting is nullable and stays null when absent. The label element is warned about and not kept.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// A trend line fitted to a series ("trendline"); its label is not kept.
	/// </summary>
	public class TrendLine : ViewModelBase, IOfficeXmlSerializable, IShape
	{
		private string _name;

		private ShapeProperties _spPr;

		/// <summary>
		/// Linear here matches the fallback used when reading, so a new line and one read without
		/// trendlineType agree.
		/// </summary>
		private TrendLineType _type = TrendLineType.Linear;

		private int? _order;

		private int? _period;

		/// <summary>
		/// Forward and backward are kept exactly as read, with no range check.
		/// </summary>
		private double? _forward;

		private double? _backward;

		/// <summary>
		/// Nullable, so an absent intercept stays distinct from an intercept of zero.
		/// </summary>
		private double? _intercept;

		private bool? _displayRSquared;

		private bool? _displayEquation;

		private ExtensionElement _extLst;

		public string Name
		{
			get { return this._name; }
			set { this._name = value; base.notifyPropertyChanged("Name"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		public TrendLineType Type
		{
			get { return this._type; }
			set { this._type = value; base.notifyPropertyChanged("Type"); }
		}

		/// <summary>
		/// The order of a polynomial line.
		/// </summary>
		public int? Order
		{
			get { return this._order; }
			set { this._order = value; base.notifyPropertyChanged("Order"); }
		}

		/// <summary>
		/// The number of points averaged by a moving average.
		/// </summary>
		public int? Period
		{
			get { return this._period; }
			set { this._period = value; base.notifyPropertyChanged("Period"); }
		}

		public double? Forward
		{
			get { return this._forward; }
			set { this._forward = value; base.notifyPropertyChanged("Forward"); }
		}

		public double? Backward
		{
			get { return this._backward; }
			set { this._backward = value; base.notifyPropertyChanged("Backward"); }
		}

		public double? Intercept
		{
			get { return this._intercept; }
			set { this._intercept = value; base.notifyPropertyChanged("Intercept"); }
		}

		public bool? DisplayRSquared
		{
			get { return this._displayRSquared; }
			set { this._displayRSquared = value; base.notifyPropertyChanged("DisplayRSquared"); }
		}

		public bool? DisplayEquation
		{
			get { return this._displayEquation; }
			set { this._displayEquation = value; base.notifyPropertyChanged("DisplayEquation"); }
		}

		// CT_Trendline
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("trendline"))
			{
				// Name comes first because the sequence starts with it. Each read assigns a field
				// directly, so loading raises no PropertyChanged.
				this._name = c.ReadOptionalElementString("name");
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
				// Because of this fallback _type is never null, so the write below always passes a
				// type, even for a file that gave none.
				this._type = c.ReadOptionalElementEnumAttribute<TrendLineType>("trendlineType") ?? TrendLineType.Linear;
				this._order = c.ReadOptionalElementIntegerAttribute("order");
				this._period = c.ReadOptionalElementIntegerAttribute("period");
				this._forward = c.ReadOptionalElementDoubleAttribute("forward");
				this._backward = c.ReadOptionalElementDoubleAttribute("backward");
				this._intercept = c.ReadOptionalElementDoubleAttribute("intercept");
				this._displayRSquared = c.ReadOptionalElementBooleanAttribute("dispRSqr");
				this._displayEquation = c.ReadOptionalElementBooleanAttribute("dispEq");
				// trendlineLbl lies between dispEq and extLst. It is passed with a warning so
				// extLst can still be read, and nothing is written in its place.
				c.WarnIf("trendlineLbl");
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("trendline"))
			{
				// Writes in the same order as the read above, because the schema fixes the element
				// sequence.
				c.WriteOptionalElementString("name", this._name);
				c.WriteOptionalElement(this._spPr);
				c.WriteOptionalElementEnumAttribute<TrendLineType>("trendlineType", this._type);
				c.WriteOptionalElementIntegerAttribute("order", this._order);
				c.WriteOptionalElementIntegerAttribute("period", this._period);
				c.WriteOptionalElementDoubleAttribute("forward", this._forward);
				c.WriteOptionalElementDoubleAttribute("backward", this._backward);
				c.WriteOptionalElementDoubleAttribute("intercept", this._intercept);
				c.WriteOptionalElementBooleanAttribute("dispRSqr", this._displayRSquared);
				c.WriteOptionalElementBooleanAttribute("dispEq", this._displayEquation);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
