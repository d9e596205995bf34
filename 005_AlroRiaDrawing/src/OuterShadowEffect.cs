using System;
using System.Windows.Media.Effects;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Internals;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A shadow cast outside the shape: blur radius and distance in EMU, direction in 60000ths of
	/// a degree clockwise, scale and skew of the shadow, and how it is aligned.
	/// </summary>
	public class OuterShadowEffect : Effect
	{
		long blurRad;
		long dist;
		int dir;
		int sx = 100000, sy = 100000;
		int kx, ky;
		string algn = "b";
		bool rotWithShape = true;
		ColorBase color;

		public long BlurRadius { get { return blurRad; } set { blurRad = value; } }
		public long Distance { get { return dist; } set { dist = value; } }
		public int Direction { get { return dir; } set { dir = value; } }
		public int ScaleX { get { return sx; } set { sx = value; } }
		public int ScaleY { get { return sy; } set { sy = value; } }
		public int SkewX { get { return kx; } set { kx = value; } }
		public int SkewY { get { return ky; } set { ky = value; } }
		public string Alignment { get { return algn; } set { algn = value; } }
		public bool RotateWithShape { get { return rotWithShape; } set { rotWithShape = value; } }
		public ColorBase Color { get { return color; } set { color = value; } }

		/// <summary>
		/// The shadow as a WPF drop shadow. WPF turns counterclockwise, so a direction of 45
		/// degrees (down to the right) becomes 315; the blur radius sets the softness, full at 20
		/// pixels.
		/// </summary>
		public BitmapEffect BitmapEffect (ColorScheme colorScheme)
		{
			var c = Color.ToColor (colorScheme);
			return new DropShadowBitmapEffect {
				Color = System.Windows.Media.Color.FromRgb (c.R, c.G, c.B),
				Opacity = c.A / 255.0,
				ShadowDepth = EmuConverter.FromEmu (Distance),
				Direction = (360 - Direction / 60000.0) % 360,
				Softness = Math.Min (1, EmuConverter.FromEmu (BlurRadius) / 20)
			};
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("outerShdw"))
			{
				BlurRadius = child.GetOptionalInteger64 ("blurRad", 0);
				Distance = child.GetOptionalInteger64 ("dist", 0);
				Direction = child.GetOptionalInteger ("dir", 0);
				ScaleX = child.GetOptionalInteger ("sx", 100000);
				ScaleY = child.GetOptionalInteger ("sy", 100000);
				SkewX = child.GetOptionalInteger ("kx", 0);
				SkewY = child.GetOptionalInteger ("ky", 0);
				Alignment = child.GetOptionalString ("algn", "b");
				RotateWithShape = child.GetOptionalBoolean ("rotWithShape", true);
				Color = ColorBase.ReadColor (child);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("outerShdw"))
			{
				child.SetOptionalInteger64 ("blurRad", BlurRadius, 0);
				child.SetOptionalInteger64 ("dist", Distance, 0);
				child.SetOptionalInteger ("dir", Direction, 0);
				child.SetOptionalInteger ("sx", ScaleX, 100000);
				child.SetOptionalInteger ("sy", ScaleY, 100000);
				child.SetOptionalInteger ("kx", SkewX, 0);
				child.SetOptionalInteger ("ky", SkewY, 0);
				child.SetOptionalString ("algn", Alignment, "b");
				child.SetOptionalBoolean ("rotWithShape", RotateWithShape, true);
				child.WriteElement (Color);
			}
		}
	}
}
