using AlroRia.Core.Serialization;
using AlroRia.Drawing;

namespace AlroRia.Chart
{
	/// <summary>
	/// The non-visual properties of a graphic frame ("nvGraphicFramePr"): its id and name. The
	/// frame locks inside "cNvGraphicFramePr" are not kept.
	/// </summary>
	public class GraphicalObjectFrameNonVisual : IOfficeXmlSerializable
	{
		private NonVisualDrawingProperties _cNvPr;

		/// <summary>
		/// Created on first get, since the element is required.
		/// </summary>
		public NonVisualDrawingProperties NonVisualDrawingProperties
		{
			get
			{
				if (this._cNvPr == null)
				{
					this._cNvPr = new NonVisualDrawingProperties();
				}
				return this._cNvPr;
			}
			set
			{
				this._cNvPr = value;
			}
		}

		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("nvGraphicFramePr"))
			{
				this._cNvPr = c.ReadElement<NonVisualDrawingProperties>();
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("nvGraphicFramePr"))
			{
				c.WriteElement(this.NonVisualDrawingProperties);
				c.Write("cNvGraphicFramePr").Dispose();
			}
		}
	}
}
