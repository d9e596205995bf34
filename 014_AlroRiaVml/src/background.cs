/*
 * Reads and writes a "background" element: an id and editas attribute, four attributes in the
 * Office namespace parsed as enums, then an optional fill child. Apart from Fill, every value
 * lives only in private fields, so it can be set only through ReadXml and is exposed only through
 * WriteXml.
 */
using System;
using System.Windows;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Drawing;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
	public class Background : IOfficeXmlSerializable
	{
		public Fill Fill
		{
			get
			{
				return _fill;
			}
			set
			{
				_fill = value;
			}
		}

		public void ReadXml(ReadContext context)
		{
			using (ReadContext s = context.Read("background"))
			{
				_id = s.GetOptionalString("id");
				_editas = s.GetOptionalEnum<EditAs>("editas");
				// The Office namespace prefix is joined to the local name to form the qualified
				// attribute name, and WriteXml builds the same names.
				_bwmode = s.GetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwmode");
				_bwpure = s.GetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwpure");
				_bwnormal = s.GetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwnormal");
				_targetscreensize = s.GetOptionalEnum<ScreenSize>(VmlConstants.OfficeNamespace + "targetscreensize");

				// The fill child is read after the attributes, while the background element is
				// still open.
				Fill = s.ReadOptionalElement<Fill>("fill");
			}
		}

		public void WriteXml(WriteContext context)
		{
			using (WriteContext s = context.Write("background"))
			{
				s.SetOptionalString("id", _id);
				s.SetOptionalEnum<EditAs>("editas", _editas);
				s.SetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwmode", _bwmode);
				s.SetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwpure", _bwpure);
				s.SetOptionalEnum<BWMode>(VmlConstants.OfficeNamespace + "bwnormal", _bwnormal);
				s.SetOptionalEnum<ScreenSize>(VmlConstants.OfficeNamespace + "targetscreensize", _targetscreensize);

				s.WriteOptionalElement(Fill);
			}
		}

		/// <summary>
		/// These fields are Nullable, so each can hold no value; they are passed unchanged to the
		/// matching SetOptionalEnum calls.
		/// </summary>
		private Nullable<BWMode> _bwmode;

		private Nullable<BWMode> _bwnormal;

		private Nullable<BWMode> _bwpure;

		private Nullable<EditAs> _editas;

		private Fill _fill;

		private string _id;

		private Nullable<ScreenSize> _targetscreensize;
	}
}
