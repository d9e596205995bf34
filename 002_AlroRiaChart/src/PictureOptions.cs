/*
 * Holds five optional picture-fill settings and reads and writes them as child elements of
 * pictureOptions, each element carrying its value in an attribute. Read and write visit the
 * settings in the same schema order. A field is null when its element is absent, and a null field
 * is not written.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// How a picture fills a series, point or wall ("pictureOptions").
	/// </summary>
	public class PictureOptions : IOfficeXmlSerializable
	{
		/// <summary>
		/// The three apply flags are independent of each other; null means the element is absent,
		/// not false.
		/// </summary>
		private bool? _applyToFront;

		private bool? _applyToSides;

		private bool? _applyToEnd;

		/// <summary>
		/// Kept as a string, so nothing limits it to the listed names; any text that is read is
		/// written back as it is.
		/// </summary>
		private string _pictureFormat;

		/// <summary>
		/// No unit conversion happens here; the number that is read is the number that is written.
		/// </summary>
		private double? _pictureStackUnit;

		public bool? ApplyToFront
		{
			get { return this._applyToFront; }
			set { this._applyToFront = value; }
		}

		public bool? ApplyToSides
		{
			get { return this._applyToSides; }
			set { this._applyToSides = value; }
		}

		public bool? ApplyToEnd
		{
			get { return this._applyToEnd; }
			set { this._applyToEnd = value; }
		}

		/// <summary>
		/// "stretch", "stack" or "stackScale"; null when not given.
		/// </summary>
		public string PictureFormat
		{
			get { return this._pictureFormat; }
			set { this._pictureFormat = value; }
		}

		public double? PictureStackUnit
		{
			get { return this._pictureStackUnit; }
			set { this._pictureStackUnit = value; }
		}

		// CT_PictureOptions
		void IOfficeXmlSerializable.ReadXml(ReadContext context)
		{
			using (ReadContext c = context.Read("pictureOptions"))
			{
				// Each optional read looks at the element at the current position, so this order
				// must match the schema's.
				this._applyToFront = c.ReadOptionalElementBooleanAttribute("applyToFront");
				this._applyToSides = c.ReadOptionalElementBooleanAttribute("applyToSides");
				this._applyToEnd = c.ReadOptionalElementBooleanAttribute("applyToEnd");
				this._pictureFormat = c.ReadOptionalElementStringAttribute("pictureFormat");
				this._pictureStackUnit = c.ReadOptionalElementDoubleAttribute("pictureStackUnit");
			}
		}

		void IOfficeXmlSerializable.WriteXml(WriteContext context)
		{
			using (WriteContext c = context.Write("pictureOptions"))
			{
				c.WriteOptionalElementBooleanAttribute("applyToFront", this._applyToFront);
				c.WriteOptionalElementBooleanAttribute("applyToSides", this._applyToSides);
				c.WriteOptionalElementBooleanAttribute("applyToEnd", this._applyToEnd);
				c.WriteOptionalElementStringAttribute("pictureFormat", this._pictureFormat);
				c.WriteOptionalElementDoubleAttribute("pictureStackUnit", this._pictureStackUnit);
			}
		}
	}
}
