/*
 * Pairs the shape and Office shape attribute sets behind getters that create each set on first
 * access. It reads and writes them in a fixed order and passes FillColor through to the shape set.
 */
namespace AlroRia.Vml
{
	using AlroRia.Core.Serialization;

	internal class AllShapeAttributes
	{
		ShapeAttributes _shape;

		public ShapeAttributes ShapeAttributes
		{
			get
			{
				if (this._shape == null)
				{
					this._shape = new ShapeAttributes();
				}
				return this._shape;
			}
		}

		OfficeShapeAttributes _officeShape;

		public OfficeShapeAttributes OfficeShapeAttributes
		{
			get
			{
				if (this._officeShape == null)
				{
					this._officeShape = new OfficeShapeAttributes();
				}

				return this._officeShape;
			}
		}

		public void ReadXml(ReadContext context)
		{
			this.ShapeAttributes.ReadXml(context);
			this.OfficeShapeAttributes.ReadXml(context);
		}

		public void WriteXml(WriteContext context)
		{
			this.ShapeAttributes.WriteXml(context);
			this.OfficeShapeAttributes.WriteXml(context);
		}

		/// <summary>
		/// Getting or setting FillColor creates the shape attribute set if needed and forwards to
		/// it, so a value set here is the one WriteXml later emits.
		/// </summary>
		public string FillColor
		{
			get
			{
				return this.ShapeAttributes.FillColor;
			}
			set
			{
				this.ShapeAttributes.FillColor = value;
			}
		}
	}
}
