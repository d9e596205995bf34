/*
 * Holds ten image settings as raw strings and moves them to and from XML attributes of the same
 * lowercase names, with ReadXml and WriteXml visiting them in the same order. No value is parsed
 * or checked, so whatever text is read is kept and written back unchanged.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Vml
{
	// Implements the 'imageAttributes' attribute class
	internal class ImageAttributes
	{
		public string Source
		{
			get
			{
				return _src;
			}
			set
			{
				_src = value;
			}
		}

		public string CropLeft
		{
			get
			{
				return _cropleft;
			}
			set
			{
				_cropleft = value;
			}
		}

		public string CropTop
		{
			get
			{
				return _croptop;
			}
			set
			{
				_croptop = value;
			}
		}

		public string CropRight
		{
			get
			{
				return _cropright;
			}
			set
			{
				_cropright = value;
			}
		}

		public string CropBottom
		{
			get
			{
				return _cropbottom;
			}
			set
			{
				_cropbottom = value;
			}
		}

		public string Gain
		{
			get
			{
				return _gain;
			}
			set
			{
				_gain = value;
			}
		}

		public string BlackLevel
		{
			get
			{
				return _blacklevel;
			}
			set
			{
				_blacklevel = value;
			}
		}

		public string Gamma
		{
			get
			{
				return _gamma;
			}
			set
			{
				_gamma = value;
			}
		}

		public string GrayScale
		{
			get
			{
				return _grayscale;
			}
			set
			{
				_grayscale = value;
			}
		}

		public string BiLevel
		{
			get
			{
				return _bilevel;
			}
			set
			{
				_bilevel = value;
			}
		}

		/// <summary>
		/// Reads straight from the given context and opens no child element, so the caller must
		/// already be positioned on the element that carries these attributes. Every property is
		/// overwritten, including with whatever GetOptionalString yields for an attribute that is
		/// absent.
		/// </summary>
		public void ReadXml(ReadContext context)
		{
			Source = context.GetOptionalString("src");
			CropLeft = context.GetOptionalString("cropleft");
			CropTop = context.GetOptionalString("croptop");
			CropRight = context.GetOptionalString("cropright");
			CropBottom = context.GetOptionalString("cropbottom");
			Gain = context.GetOptionalString("gain");
			BlackLevel = context.GetOptionalString("blacklevel");
			Gamma = context.GetOptionalString("gamma");
			GrayScale = context.GetOptionalString("grayscale");
			BiLevel = context.GetOptionalString("bilevel");
		}

		/// <summary>
		/// Mirrors ReadXml name for name, so reading and then writing keeps the same attribute
		/// names; stored values go out exactly as held.
		/// </summary>
		public void WriteXml(WriteContext context)
		{
			context.SetOptionalString("src", Source);
			context.SetOptionalString("cropleft", CropLeft);
			context.SetOptionalString("croptop", CropTop);
			context.SetOptionalString("cropright", CropRight);
			context.SetOptionalString("cropbottom", CropBottom);
			context.SetOptionalString("gain", Gain);
			context.SetOptionalString("blacklevel", BlackLevel);
			context.SetOptionalString("gamma", Gamma);
			context.SetOptionalString("grayscale", GrayScale);
			context.SetOptionalString("bilevel", BiLevel);
		}

		/// <summary>
		/// No field has an initializer, so each stays at the string default until a setter or
		/// ReadXml assigns it.
		/// </summary>
		private string _src;

		private string _cropleft;

		private string _croptop;

		private string _cropright;

		private string _cropbottom;

		private string _gain;

		private string _blacklevel;

		private string _gamma;

		private string _grayscale;

		private string _bilevel;
	}
}
