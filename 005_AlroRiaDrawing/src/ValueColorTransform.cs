/*
 * Applies one named colour transform to a WPF colour, and round-trips it as an element named after
 * the transform with an optional val attribute. Apply scales val by 100000, so 1.0 means 100%. It
 * handles the RGB and alpha transforms directly on the channels and sends the rest through HSL
 * with ColorBase.ToHsl and FromHsl. Every transform keeps the alpha channel except the alpha ones.
 */
using System;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The colour transforms named by their element ("tint", "lumMod" ...), with a val in
	/// thousandths of a percent (an angle in 60000ths of a degree for hue) or, for comp, inv, gray
	/// and invGamma, no value.
	/// </summary>
	public class ValueColorTransform : ColorTransform
	{
		/// <summary>
		/// IsTransformName checks names against this list; the order has no effect.
		/// </summary>
		static readonly string[] names = {
			"tint", "shade", "comp", "inv", "gray", "alpha", "alphaOff", "alphaMod", "hue", "hueOff", "hueMod",
			"sat", "satOff", "satMod", "lum", "lumOff", "lumMod", "red", "redOff", "redMod", "green", "greenOff",
			"greenMod", "blue", "blueOff", "blueMod", "invGamma"
		};

		string name;
		int? val;

		public ValueColorTransform ()
		{
		}

		public ValueColorTransform (string name, int? value = null)
		{
			this.name = name;
			this.val = value;
		}

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public int? Value {
			get { return val; }
			set { val = value; }
		}

		internal static bool IsTransformName (string name)
		{
			return Array.IndexOf (names, name) >= 0;
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			// Name must be set before reading, since it gives the element to open; a missing val
			// leaves Value null.
			using (var child = context.Read (Name))
				Value = child.GetOptionalInteger ("val");
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write (Name))
				child.SetOptionalInteger ("val", Value);
		}

		internal override Color Apply (Color c)
		{
			// A val of 60000 gives v = 0.6; a missing val counts as 0.
			double v = (val ?? 0) / 100000.0;
			switch (Name) {
			case "tint":
				return Color.FromArgb (c.A, Tint (c.R, v), Tint (c.G, v), Tint (c.B, v));
			case "shade":
				return Color.FromArgb (c.A, Scale (c.R, v), Scale (c.G, v), Scale (c.B, v));
			case "inv":
				return Color.FromArgb (c.A, (byte)(255 - c.R), (byte)(255 - c.G), (byte)(255 - c.B));
			case "gray":
				// Weighted luminance with weights 0.3, 0.59 and 0.11, used for all three channels.
				var g = ColorBase.ToByte ((0.3 * c.R + 0.59 * c.G + 0.11 * c.B) / 255);
				return Color.FromArgb (c.A, g, g, g);
			case "alpha":
				return Color.FromArgb (ColorBase.ToByte (v), c.R, c.G, c.B);
			case "alphaOff":
				// Offsets add v to the channel as a fraction: alpha 128 with val -25000 gives
				// 128/255 - 0.25, about 0.25.
				return Color.FromArgb (ColorBase.ToByte (c.A / 255.0 + v), c.R, c.G, c.B);
			case "alphaMod":
				return Color.FromArgb (Scale (c.A, v), c.R, c.G, c.B);
			case "red": return Color.FromArgb (c.A, ColorBase.ToByte (v), c.G, c.B);
			case "redOff": return Color.FromArgb (c.A, ColorBase.ToByte (c.R / 255.0 + v), c.G, c.B);
			case "redMod": return Color.FromArgb (c.A, Scale (c.R, v), c.G, c.B);
			case "green": return Color.FromArgb (c.A, c.R, ColorBase.ToByte (v), c.B);
			case "greenOff": return Color.FromArgb (c.A, c.R, ColorBase.ToByte (c.G / 255.0 + v), c.B);
			case "greenMod": return Color.FromArgb (c.A, c.R, Scale (c.G, v), c.B);
			case "blue": return Color.FromArgb (c.A, c.R, c.G, ColorBase.ToByte (v));
			case "blueOff": return Color.FromArgb (c.A, c.R, c.G, ColorBase.ToByte (c.B / 255.0 + v));
			case "blueMod": return Color.FromArgb (c.A, c.R, c.G, Scale (c.B, v));
			case "invGamma":
				return c;
			}
			// Only comp, the hue, saturation and luminance transforms, and unlisted names reach
			// here; an unlisted name is converted to HSL and back without adjustment.
			double h, s, l;
			ColorBase.ToHsl (c, out h, out s, out l);
			switch (Name) {
			case "comp": h += 180; break;
			// Hue values are angles in 60000ths of a degree, so 5400000 sets a hue of 90.
			case "hue": h = (val ?? 0) / 60000.0; break;
			case "hueOff": h += (val ?? 0) / 60000.0; break;
			case "hueMod": h *= v; break;
			case "sat": s = v; break;
			case "satOff": s += v; break;
			case "satMod": s *= v; break;
			case "lum": l = v; break;
			case "lumOff": l += v; break;
			// lumMod 75000 takes a lightness of 0.8 down to 0.6, as the darkening tint of
			// ThemeColor writes.
			case "lumMod": l *= v; break;
			}
			return ColorBase.FromHsl (c.A, h, s, l);
		}

		/// <summary>
		/// Moves a channel toward white by 1 - v of the distance: black with v 0.6 gives (0 + 255 ×
		/// 0.4) / 255 = 0.4 of full intensity, and v = 1 leaves the channel unchanged.
		/// </summary>
		static byte Tint (byte c, double v)
		{
			return ColorBase.ToByte ((c + (255 - c) * (1 - v)) / 255);
		}

		/// <summary>
		/// Multiplies the channel by v as a fraction of 255 for ToByte: 200 with v 0.5 gives about
		/// 0.39.
		/// </summary>
		static byte Scale (byte c, double v)
		{
			return ColorBase.ToByte (c * v / 255);
		}
	}
}
