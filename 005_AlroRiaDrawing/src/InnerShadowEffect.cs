using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A shadow inside the shape's edges: blur radius and distance in EMU, direction in 60000ths
	/// of a degree clockwise from the x axis.
	/// </summary>
	public class InnerShadowEffect : Effect
	{
		long blurRad;
		long dist;
		int dir;
		ColorBase color;

		public long BlurRadius { get { return blurRad; } set { blurRad = value; } }
		public long Distance { get { return dist; } set { dist = value; } }
		public int Direction { get { return dir; } set { dir = value; } }
		public ColorBase Color { get { return color; } set { color = value; } }

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("innerShdw"))
			{
				BlurRadius = child.GetOptionalInteger64 ("blurRad", 0);
				Distance = child.GetOptionalInteger64 ("dist", 0);
				Direction = child.GetOptionalInteger ("dir", 0);
				Color = ColorBase.ReadColor (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("innerShdw"))
			{
				child.SetOptionalInteger64 ("blurRad", BlurRadius, 0);
				child.SetOptionalInteger64 ("dist", Distance, 0);
				child.SetOptionalInteger ("dir", Direction, 0);
				child.WriteElement (Color);
			}
		}
	}
}
