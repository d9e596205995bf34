/*
 * Stores a linear-RGB colour as three integers from the r, g and b attributes and writes them back
 * unchanged. It converts the colour to a WPF colour without using the colour scheme.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour in linear RGB ("scrgbClr"), each part in thousandths of a percent.
    /// </summary>
    public class ScRgbColor : ColorBase
    {
        int r, g, b;

        public int Red { get { return r; } set { r = value; } }
        public int Green { get { return g; } set { g = value; } }
        public int Blue { get { return b; } set { b = value; } }

        internal override string ElementName
        {
            get { return "scrgbClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            Red = context.GetInteger("r");
            Green = context.GetInteger("g");
            Blue = context.GetInteger("b");
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetInteger("r", Red);
            context.SetInteger("g", Green);
            context.SetInteger("b", Blue);
        }

        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            // Each part is divided by 100000 to get the 0 to 1 scale FromScRgb takes, and alpha is
            // fixed at 1. For example, r=50000 gives 0.5 and r=100000 gives 1.
            return Color.FromScRgb(1, Red / 100000f, Green / 100000f, Blue / 100000f);
        }
    }
}
