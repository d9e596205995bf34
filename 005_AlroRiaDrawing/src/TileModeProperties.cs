/*
 * Describes a tiled picture fill and maps it onto a WPF ImageBrush. Offsets and scales default to
 * 0 and 100000 in the fields, in reading and in writing, so default values are left out of the
 * output and read back as the same numbers. Apply uses only the flip; offsets, scales and
 * alignment are kept for round trips but not set on the brush.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The picture is repeated ("tile"), offset by tx and ty in EMU, scaled by sx and sy in
	/// thousandths of a percent, mirrored by flip and aligned by algn.
	/// </summary>
	public class TileModeProperties : FillModeProperties
	{
		long tx, ty;
		/// <summary>
		/// 100000 is 100%, so 50000 draws the picture at half size.
		/// </summary>
		int sx = 100000, sy = 100000;
		string flip = "none";
		string algn;

		public long OffsetX { get { return tx; } set { tx = value; } }
		public long OffsetY { get { return ty; } set { ty = value; } }
		public int ScaleX { get { return sx; } set { sx = value; } }
		public int ScaleY { get { return sy; } set { sy = value; } }
		public string Flip { get { return flip; } set { flip = value; } }
		public string Alignment { get { return algn; } set { algn = value; } }

		public override void Apply (ImageBrush brush)
		{
			brush.Stretch = Stretch.None;
			// Any flip other than x, y or xy, including the default "none", gives plain tiling.
			switch (Flip) {
			case "x": brush.TileMode = TileMode.FlipX; break;
			case "y": brush.TileMode = TileMode.FlipY; break;
			case "xy": brush.TileMode = TileMode.FlipXY; break;
			default: brush.TileMode = TileMode.Tile; break;
			}
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("tile"))
			{
				OffsetX = child.GetOptionalInteger64 ("tx", 0);
				OffsetY = child.GetOptionalInteger64 ("ty", 0);
				ScaleX = child.GetOptionalInteger ("sx", 100000);
				ScaleY = child.GetOptionalInteger ("sy", 100000);
				Flip = child.GetOptionalString ("flip", "none");
				Alignment = child.GetOptionalString ("algn");
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("tile"))
			{
				child.SetOptionalInteger64 ("tx", OffsetX, 0);
				child.SetOptionalInteger64 ("ty", OffsetY, 0);
				child.SetOptionalInteger ("sx", ScaleX, 100000);
				child.SetOptionalInteger ("sy", ScaleY, 100000);
				child.SetOptionalString ("flip", Flip, "none");
				child.SetOptionalString ("algn", Alignment);
			}
		}
	}
}
