using System.Globalization;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour given as hexadecimal RRGGBB ("srgbClr"); transparency comes from an alpha
    /// transform.
    /// </summary>
    public class SRgbColor : ColorBase
    {
        Color color = Colors.Black;

        public SRgbColor()
        {
        }

        /// <summary>
        /// A colour that is not opaque gets its alpha as a transform, since val holds no alpha.
        /// </summary>
        public SRgbColor(Color color)
        {
            this.color = Color.FromRgb(color.R, color.G, color.B);
            if (color.A != 255)
                Transforms.Add(new ValueColorTransform("alpha", color.A * 100000 / 255));
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        internal override string ElementName
        {
            get { return "srgbClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            var v = int.Parse(context.GetString("val"), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            Color = Color.FromRgb((byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetString("val", Color.R.ToString("X2") + Color.G.ToString("X2") + Color.B.ToString("X2"));
        }

        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            return Color;
        }
    }
}
