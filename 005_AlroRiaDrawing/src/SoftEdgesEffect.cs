using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// Softens the edges of the shape over a radius in EMU, which is required.
	/// </summary>
	public class SoftEdgesEffect : Effect
	{
		long rad;

		public long Radius {
			get { return rad; }
			set { rad = value; }
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("softEdge"))
				Radius = child.GetOptionalInteger64 ("rad", 0);
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("softEdge"))
				child.SetInteger ("rad", Radius);
		}
	}
}
