/*
 * Reads and writes a glow as a "glow" element: a radius attribute that defaults to 0 and is
 * omitted when 0, then one colour child, read through ColorBase.ReadColor and written back with
 * WriteElement.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A coloured glow around the shape, its radius in EMU.
	/// </summary>
	public class GlowEffect : Effect
	{
		long rad;
		ColorBase color;

		public long Radius {
			get { return rad; }
			set { rad = value; }
		}

		public ColorBase Color {
			get { return color; }
			set { color = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("glow"))
			{
				Radius = child.GetOptionalInteger64 ("rad", 0);
				Color = ColorBase.ReadColor (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("glow"))
			{
				child.SetOptionalInteger64 ("rad", Radius, 0);
				child.WriteElement (Color);
			}
		}
	}
}
