/*
 * Reads and writes the label of one point, keeping its index, text and extension list here and
 * leaving the delete flag and the shared display settings to DataLabelBase, whose ReadDelete and
 * ReadGroup calls sit at their places inside the element.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The label of one point ("dLbl"), by the point's index; its layout is not kept.
	/// </summary>
	public class DataLabel : DataLabelBase, IOfficeXmlSerializable
	{
		private int _index;

		private ChartText _tx;

		private ExtensionElement _extLst;

		public int Index
		{
			get { return this._index; }
			set { this._index = value; base.notifyPropertyChanged("Index"); }
		}

		public ChartText Text
		{
			get { return this._tx; }
			set { this._tx = value; base.notifyPropertyChanged("Text"); }
		}

		// CT_DLbl
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("dLbl"))
			{
				// The index is the one required element; every element after it is read as
				// optional.
				this._index = c.ReadElementIntegerAttribute("idx");
				base.ReadDelete(c);
				c.WarnIf("layout");
				this._tx = c.ReadOptionalElement<ChartText>("tx");
				// The shared group follows the text, in both ReadXml and WriteXml, so these calls
				// cannot be reordered.
				base.ReadGroup(c);
				this._extLst = c.ReadOptionalElement<ExtensionElement>("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("dLbl"))
			{
				c.WriteElementIntegerAttribute("idx", this._index);
				base.WriteDelete(c);
				c.WriteOptionalElement(this._tx);
				base.WriteGroup(c);
				c.WriteOptionalElement(this._extLst);
			}
		}
	}
}
