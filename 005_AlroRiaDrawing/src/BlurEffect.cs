using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// Blurs the shape by a radius in EMU; grow lets the blur extend past the bounds.
	/// </summary>
	public class BlurEffect : Effect
	{
		long rad;
		bool grow = true;

		public long Radius {
			get { return rad; }
			set { rad = value; }
		}

		public bool Grow {
			get { return grow; }
			set { grow = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("blur"))
			{
				Radius = child.GetOptionalInteger64 ("rad", 0);
				Grow = child.GetOptionalBoolean ("grow", true);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("blur"))
			{
				child.SetOptionalInteger64 ("rad", Radius, 0);
				child.SetOptionalBoolean ("grow", Grow, true);
			}
		}
	}
}
