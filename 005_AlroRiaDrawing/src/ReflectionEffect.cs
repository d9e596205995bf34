/*
 * Holds the attributes of a "reflection" effect and copies them to and from XML. It has no colour
 * and no rendering. The field initialisers match the read defaults, so a new effect and one read
 * from an empty element hold the same values. Writing omits every attribute that equals its
 * default, so a round trip leaves out the same attributes that were left out on read.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// A faded mirror image of the shape: blur and distance in EMU, start and end opacity and
	/// position in thousandths of a percent, angles in 60000ths of a degree.
	/// </summary>
	public class ReflectionEffect : Effect
	{
		long blurRad, dist;
		/// <summary>
		/// Opacities and positions are in thousandths of a percent. By default the reflection
		/// starts fully opaque (100000 is 100%) and fades to 0 over positions 0 to 100000, which is
		/// the whole length.
		/// </summary>
		int stA = 100000, stPos, endA, endPos = 100000;
		/// <summary>
		/// The fade direction 5400000 / 60000 gives 90 degrees.
		/// </summary>
		int dir, fadeDir = 5400000;
		/// <summary>
		/// Scale 100000 is 100%, so by default the reflection is unscaled and unskewed.
		/// </summary>
		int sx = 100000, sy = 100000, kx, ky;
		string algn = "b";
		bool rotWithShape = true;

		public long BlurRadius { get { return blurRad; } set { blurRad = value; } }
		public long Distance { get { return dist; } set { dist = value; } }
		public int StartOpacity { get { return stA; } set { stA = value; } }
		public int StartPosition { get { return stPos; } set { stPos = value; } }
		public int EndOpacity { get { return endA; } set { endA = value; } }
		public int EndPosition { get { return endPos; } set { endPos = value; } }
		public int Direction { get { return dir; } set { dir = value; } }
		public int FadeDirection { get { return fadeDir; } set { fadeDir = value; } }
		public int ScaleX { get { return sx; } set { sx = value; } }
		public int ScaleY { get { return sy; } set { sy = value; } }
		public int SkewX { get { return kx; } set { kx = value; } }
		public int SkewY { get { return ky; } set { ky = value; } }
		public string Alignment { get { return algn; } set { algn = value; } }
		public bool RotateWithShape { get { return rotWithShape; } set { rotWithShape = value; } }

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("reflection"))
			{
				BlurRadius = child.GetOptionalInteger64 ("blurRad", 0);
				// Each default here is the same number passed as the third argument to the
				// matching Set call in WriteXmlCore. Changing one side without the other would
				// make an omitted attribute read back as a different value.
				StartOpacity = child.GetOptionalInteger ("stA", 100000);
				StartPosition = child.GetOptionalInteger ("stPos", 0);
				EndOpacity = child.GetOptionalInteger ("endA", 0);
				EndPosition = child.GetOptionalInteger ("endPos", 100000);
				Distance = child.GetOptionalInteger64 ("dist", 0);
				Direction = child.GetOptionalInteger ("dir", 0);
				FadeDirection = child.GetOptionalInteger ("fadeDir", 5400000);
				ScaleX = child.GetOptionalInteger ("sx", 100000);
				ScaleY = child.GetOptionalInteger ("sy", 100000);
				SkewX = child.GetOptionalInteger ("kx", 0);
				SkewY = child.GetOptionalInteger ("ky", 0);
				Alignment = child.GetOptionalString ("algn", "b");
				RotateWithShape = child.GetOptionalBoolean ("rotWithShape", true);
			}
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("reflection"))
			{
				child.SetOptionalInteger64 ("blurRad", BlurRadius, 0);
				child.SetOptionalInteger ("stA", StartOpacity, 100000);
				child.SetOptionalInteger ("stPos", StartPosition, 0);
				child.SetOptionalInteger ("endA", EndOpacity, 0);
				child.SetOptionalInteger ("endPos", EndPosition, 100000);
				child.SetOptionalInteger64 ("dist", Distance, 0);
				child.SetOptionalInteger ("dir", Direction, 0);
				child.SetOptionalInteger ("fadeDir", FadeDirection, 5400000);
				child.SetOptionalInteger ("sx", ScaleX, 100000);
				child.SetOptionalInteger ("sy", ScaleY, 100000);
				child.SetOptionalInteger ("kx", SkewX, 0);
				child.SetOptionalInteger ("ky", SkewY, 0);
				child.SetOptionalString ("algn", Alignment, "b");
				child.SetOptionalBoolean ("rotWithShape", RotateWithShape, true);
			}
		}
	}
}
