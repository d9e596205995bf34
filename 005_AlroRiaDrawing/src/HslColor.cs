/*
 * Holds a colour as hue, saturation and luminance in the file's integer units. It reads and writes
 * them as three attributes, each read with GetInteger, on the element named by ElementName.
 * GetBaseColor turns them into a colour through FromHsl.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour by hue (60000ths of a degree), saturation and luminance (thousandths of a percent),
    /// read as "hslClr".
    /// </summary>
    public class HslColor : ColorBase
    {
        int hue, sat, lum;

        public int Hue { get { return hue; } set { hue = value; } }
        public int Saturation { get { return sat; } set { sat = value; } }
        public int Luminance { get { return lum; } set { lum = value; } }

        internal override string ElementName
        {
            get { return "hslClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            Hue = context.GetInteger("hue");
            Saturation = context.GetInteger("sat");
            Luminance = context.GetInteger("lum");
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetInteger("hue", Hue);
            context.SetInteger("sat", Saturation);
            context.SetInteger("lum", Luminance);
        }

        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            // Scales to degrees and fractions before converting, with 255 as the first argument.
            // Hue 7200000 becomes 120 degrees, sat 100000 becomes 1.0 and lum 50000 becomes 0.5.
            return FromHsl(255, Hue / 60000.0, Saturation / 100000.0, Luminance / 100000.0);
        }
    }
}
