/*
 * Holds the settings common to a single point's label and to a set of labels, each kept as a
 * nullable value so that an absent element stays apart from false or from any enum value.
 * Subclasses call ReadDelete and ReadGroup, or their write counterparts, at the places their own
 * element puts them, because subclass elements sit between or before these parts. Setters raise a
 * change notification by property name, while the read methods assign the fields directly, so
 * reading raises no notifications.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// What a data label shows and how, shared by the labels of a series or chart ("dLbls") and
	/// the label of one point ("dLbl"). A null flag is not given and left to the chart.
	/// </summary>
	public abstract class DataLabelBase : ViewModelBase, IShape
	{
		private bool? _delete;

		private NumericFormat _numFmt;

		private ShapeProperties _spPr;

		private TextBody _txPr;

		/// <summary>
		/// Nullable so that a missing dLblPos is not mistaken for any one position value.
		/// </summary>
		private DataLabelPosition? _position;

		/// <summary>
		/// The six show flags are read and written in one fixed sequence, from legend key to bubble
		/// size.
		/// </summary>
		private bool? _legendKeyVisible;

		private bool? _valueVisible;

		private bool? _categoryNameVisible;

		private bool? _seriesNameVisible;

		private bool? _percentVisible;

		private bool? _bubbleSizeVisible;

		private string _separator;

		public bool? Delete
		{
			get { return this._delete; }
			set { this._delete = value; base.notifyPropertyChanged("Delete"); }
		}

		public NumericFormat Format
		{
			get { return this._numFmt; }
			set { this._numFmt = value; base.notifyPropertyChanged("Format"); }
		}

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		public TextBody TextProperties
		{
			get { return this._txPr; }
			set { this._txPr = value; base.notifyPropertyChanged("TextProperties"); }
		}

		public DataLabelPosition? Position
		{
			get { return this._position; }
			set { this._position = value; base.notifyPropertyChanged("Position"); }
		}

		public bool? LegendKeyVisible
		{
			get { return this._legendKeyVisible; }
			set { this._legendKeyVisible = value; base.notifyPropertyChanged("LegendKeyVisible"); }
		}

		public bool? ValueVisible
		{
			get { return this._valueVisible; }
			set { this._valueVisible = value; base.notifyPropertyChanged("ValueVisible"); }
		}

		public bool? CategoryNameVisible
		{
			get { return this._categoryNameVisible; }
			set { this._categoryNameVisible = value; base.notifyPropertyChanged("CategoryNameVisible"); }
		}

		public bool? SeriesNameVisible
		{
			get { return this._seriesNameVisible; }
			set { this._seriesNameVisible = value; base.notifyPropertyChanged("SeriesNameVisible"); }
		}

		public bool? PercentVisible
		{
			get { return this._percentVisible; }
			set { this._percentVisible = value; base.notifyPropertyChanged("PercentVisible"); }
		}

		public bool? BubbleSizeVisible
		{
			get { return this._bubbleSizeVisible; }
			set { this._bubbleSizeVisible = value; base.notifyPropertyChanged("BubbleSizeVisible"); }
		}

		/// <summary>
		/// The text put between the parts of a label; null when not given.
		/// </summary>
		public string Separator
		{
			get { return this._separator; }
			set { this._separator = value; base.notifyPropertyChanged("Separator"); }
		}

		/// <summary>
		/// Kept apart from ReadGroup because a point label puts its text between the delete flag
		/// and the group, so the two must be callable separately.
		/// </summary>
		protected void ReadDelete(ReadContext c)
		{
			this._delete = c.ReadOptionalElementBooleanAttribute("delete");
		}

		protected void WriteDelete(WriteContext c)
		{
			// Written apart from WriteGroup for the same reason as ReadDelete, keeping the write
			// order equal to the read order.
			c.WriteOptionalElementBooleanAttribute("delete", this._delete);
		}

		/// <summary>
		/// Reads the elements from numFmt to separator, in schema order.
		/// </summary>
		protected void ReadGroup(ReadContext c)
		{
			// Every field is assigned here, so reading into an object that already held values
			// replaces them, and an element that is absent leaves its field null.
			this._numFmt = c.ReadOptionalElement<NumericFormat>("numFmt");
			this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
			// TextBody is read under a name given by the caller, since the same type is also read
			// as "rich" in ChartText.
			this._txPr = c.ReadOptionalElementAs<TextBody>("txPr");
			this._position = c.ReadOptionalElementEnumAttribute<DataLabelPosition>("dLblPos");
			this._legendKeyVisible = c.ReadOptionalElementBooleanAttribute("showLegendKey");
			this._valueVisible = c.ReadOptionalElementBooleanAttribute("showVal");
			this._categoryNameVisible = c.ReadOptionalElementBooleanAttribute("showCatName");
			this._seriesNameVisible = c.ReadOptionalElementBooleanAttribute("showSerName");
			this._percentVisible = c.ReadOptionalElementBooleanAttribute("showPercent");
			this._bubbleSizeVisible = c.ReadOptionalElementBooleanAttribute("showBubbleSize");
			this._separator = c.ReadOptionalElementString("separator");
		}

		/// <summary>
		/// Lists the same elements in the same order as ReadGroup, so a change to one list has to
		/// be made in the other.
		/// </summary>
		protected void WriteGroup(WriteContext c)
		{
			c.WriteOptionalElement(this._numFmt);
			c.WriteOptionalElement(this._spPr);
			c.WriteOptionalElementAs(this._txPr, "txPr");
			c.WriteOptionalElementEnumAttribute("dLblPos", this._position);
			c.WriteOptionalElementBooleanAttribute("showLegendKey", this._legendKeyVisible);
			c.WriteOptionalElementBooleanAttribute("showVal", this._valueVisible);
			c.WriteOptionalElementBooleanAttribute("showCatName", this._categoryNameVisible);
			c.WriteOptionalElementBooleanAttribute("showSerName", this._seriesNameVisible);
			c.WriteOptionalElementBooleanAttribute("showPercent", this._percentVisible);
			c.WriteOptionalElementBooleanAttribute("showBubbleSize", this._bubbleSizeVisible);
			c.WriteOptionalElementString("separator", this._separator);
		}
	}
}
