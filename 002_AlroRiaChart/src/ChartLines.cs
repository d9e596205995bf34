using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// Lines drawn across a chart: grid lines, drop lines, high-low lines, series lines or leader
	/// lines. The owner gives the element name.
	/// </summary>
	public class ChartLines : ViewModelBase, IOfficeXmlSerializableAs, IShape
	{
		private ShapeProperties _spPr;

		public ShapeProperties ShapeProperties
		{
			get { return this._spPr; }
			set { this._spPr = value; base.notifyPropertyChanged("ShapeProperties"); }
		}

		// CT_ChartLines
		public void ReadXmlAs(string name, ReadContext context)
		{
			using (ReadContext c = context.Read(name))
			{
				this._spPr = c.ReadOptionalElement<ShapeProperties>("spPr");
			}
		}

		public void WriteXmlAs(string name, WriteContext context)
		{
			using (WriteContext c = context.Write(name))
			{
				c.WriteOptionalElement(this._spPr);
			}
		}
	}
}
