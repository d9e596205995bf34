using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// The graphic of a graphic frame ("a:graphic"), holding its graphic data. Its elements are
	/// named in the DrawingML namespace whatever the namespace of the context.
	/// </summary>
	public class Graphic : IOfficeXmlSerializable
	{
		private GraphicalObjectData _graphicData;

		/// <summary>
		/// Never returns null: the data is created on first get.
		/// </summary>
		internal GraphicalObjectData GraphicData
		{
			get
			{
				if (this._graphicData == null)
				{
					this._graphicData = new GraphicalObjectData();
				}
				return this._graphicData;
			}
			set
			{
				this._graphicData = value;
			}
		}

		/// <summary>
		/// The chart the graphic shows, or null when it shows something else.
		/// </summary>
		public ChartArea ChartSpace
		{
			get { return this.GraphicData.ChartSpace; }
			set { this.GraphicData.ChartSpace = value; }
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read(DrawingConstants.DrawingNamespace + "graphic"))
			{
				this._graphicData = c.ReadElement<GraphicalObjectData>();
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write(DrawingConstants.DrawingNamespace + "graphic"))
			{
				c.WriteElement(this.GraphicData);
			}
		}
	}
}
