using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A bevel on the top or bottom of a 3D shape ("bevelT", "bevelB"): width and height in EMU and
	/// a preset profile.
	/// </summary>
	public class Bevel : IOfficeXmlSerializableAs
	{
		long w = 76200, h = 76200;
		string prst = "circle";

		public long Width { get { return w; } set { w = value; } }
		public long Height { get { return h; } set { h = value; } }
		public string Preset { get { return prst; } set { prst = value; } }

		void IOfficeXmlSerializableAs.ReadXmlAs (string name, ReadContext context)
		{
			using (var child = context.Read (name)) {
				Width = child.GetOptionalInteger64 ("w", 76200);
				Height = child.GetOptionalInteger64 ("h", 76200);
				Preset = child.GetOptionalString ("prst", "circle");
			}
		}

		void IOfficeXmlSerializableAs.WriteXmlAs (string name, WriteContext context)
		{
			using (var child = context.Write (name)) {
				child.SetOptionalInteger64 ("w", Width, 76200);
				child.SetOptionalInteger64 ("h", Height, 76200);
				child.SetOptionalString ("prst", Preset, "circle");
			}
		}
	}
}
