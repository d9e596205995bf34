using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// One of the preset shadows shdw1 to shdw20, at a distance in EMU and a direction in 60000ths
	/// of a degree.
	/// </summary>
	public class PresetShadowEffect : Effect
	{
		string prst;
		long dist;
		int dir;
		ColorBase color;

		public string Preset { get { return prst; } set { prst = value; } }
		public long Distance { get { return dist; } set { dist = value; } }
		public int Direction { get { return dir; } set { dir = value; } }
		public ColorBase Color { get { return color; } set { color = value; } }

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("prstShdw"))
			{
				Preset = child.GetString ("prst");
				Distance = child.GetOptionalInteger64 ("dist", 0);
				Direction = child.GetOptionalInteger ("dir", 0);
				Color = ColorBase.ReadColor (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("prstShdw"))
			{
				child.SetString ("prst", Preset);
				child.SetOptionalInteger64 ("dist", Distance, 0);
				child.SetOptionalInteger ("dir", Direction, 0);
				child.WriteElement (Color);
			}
		}
	}
}
