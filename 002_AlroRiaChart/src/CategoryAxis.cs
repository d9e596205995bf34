/*
 * Reads and writes a category axis as a catAx element. The Axis base handles the id, scaling,
 * cross axis and the other shared elements through ReadXmlBase and WriteXmlBase, and this class
 * adds the label and tick settings that come after them. Every field of its own is nullable and
 * stays null when its element is absent on read. Each setter raises a change notification.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Category axis ("catAx"); shared axis content comes from the base class and is read and
	/// written before the category-axis elements.
	/// </summary>
	public class CategoryAxis : Axis
	{
		private bool? _auto;

		private LabelAlignment? _labelAlignment;

		private int? _labelOffset;

		private int? _tickLabelSkip;

		private int? _tickMarkSkip;

		private bool? _noMultiLevelLabels;

		/// <summary>
		/// Whether the axis turns into a date axis when its categories are dates.
		/// </summary>
		public bool? Auto
		{
			get { return this._auto; }
			set { this._auto = value; base.notifyPropertyChanged("Auto"); }
		}

		public LabelAlignment? LabelAlignment
		{
			get { return this._labelAlignment; }
			set { this._labelAlignment = value; base.notifyPropertyChanged("LabelAlignment"); }
		}

		public int? LabelOffset
		{
			get { return this._labelOffset; }
			set { this._labelOffset = value; base.notifyPropertyChanged("LabelOffset"); }
		}

		public int? TickLabelSkip
		{
			get { return this._tickLabelSkip; }
			set { this._tickLabelSkip = value; base.notifyPropertyChanged("TickLabelSkip"); }
		}

		public int? TickMarkSkip
		{
			get { return this._tickMarkSkip; }
			set { this._tickMarkSkip = value; base.notifyPropertyChanged("TickMarkSkip"); }
		}

		public bool? NoMultiLevelLabels
		{
			get { return this._noMultiLevelLabels; }
			set { this._noMultiLevelLabels = value; base.notifyPropertyChanged("NoMultiLevelLabels"); }
		}

		internal override void ReadXmlCore(ReadContext context)
		{
			using (ReadContext c = context.Read("catAx"))
			{
				// This call must run first, because the shared elements precede the catAx ones and
				// the base also registers the axis with the read context's resolver.
				base.ReadXmlBase(c);
				this._auto = c.ReadOptionalElementBooleanAttribute("auto");
				this._labelAlignment = c.ReadOptionalElementEnumAttribute<LabelAlignment>("lblAlgn");
				this._labelOffset = c.ReadOptionalElementIntegerAttribute("lblOffset");
				this._tickLabelSkip = c.ReadOptionalElementIntegerAttribute("tickLblSkip");
				this._tickMarkSkip = c.ReadOptionalElementIntegerAttribute("tickMarkSkip");
				this._noMultiLevelLabels = c.ReadOptionalElementBooleanAttribute("noMultiLvlLbl");
				// The extension list goes into the base Axis property and is read only after every
				// catAx-specific element.
				base.Extension = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		internal override void WriteXmlCore(WriteContext context)
		{
			using (WriteContext c = context.Write("catAx"))
			{
				base.WriteXmlBase(c);
				c.WriteOptionalElementBooleanAttribute("auto", this._auto);
				c.WriteOptionalElementEnumAttribute("lblAlgn", this._labelAlignment);
				c.WriteOptionalElementIntegerAttribute("lblOffset", this._labelOffset);
				c.WriteOptionalElementIntegerAttribute("tickLblSkip", this._tickLabelSkip);
				c.WriteOptionalElementIntegerAttribute("tickMarkSkip", this._tickMarkSkip);
				c.WriteOptionalElementBooleanAttribute("noMultiLvlLbl", this._noMultiLevelLabels);
				// The base Extension property is written last as well, so a reread puts it back in
				// the same place.
				c.WriteOptionalElement(base.Extension);
			}
		}
	}
}
