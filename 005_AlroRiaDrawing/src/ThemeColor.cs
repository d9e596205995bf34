using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour of the theme's colour scheme ("schemeClr"), resolved against a scheme when drawn.
    /// </summary>
    public class ThemeColor : ColorBase
    {
        SchemeColorValue val;

        public ThemeColor()
        {
        }

        public ThemeColor(SchemeColorValue value)
        {
            val = value;
        }

        /// <summary>
        /// A positive tint lightens towards white and a negative one darkens towards black, written
        /// as the lumMod and lumOff transforms: 0.4 gives lumMod 60000 and lumOff 40000, -0.25
        /// gives lumMod 75000.
        /// </summary>
        public ThemeColor(SchemeColorValue value, double tint)
            : this(value)
        {
            if (tint > 0)
            {
                Transforms.Add(new ValueColorTransform("lumMod", (int)System.Math.Round((1 - tint) * 100000)));
                Transforms.Add(new ValueColorTransform("lumOff", (int)System.Math.Round(tint * 100000)));
            }
            else if (tint < 0)
                Transforms.Add(new ValueColorTransform("lumMod", (int)System.Math.Round((1 + tint) * 100000)));
        }

        public SchemeColorValue Value
        {
            get { return val; }
            set { val = value; }
        }

        internal override string ElementName
        {
            get { return "schemeClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            Value = context.GetEnum<SchemeColorValue>("val");
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetEnum("val", Value);
        }

        /// <summary>
        /// Without a scheme the default Office scheme is used.
        /// </summary>
        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            return (colorScheme ?? ColorScheme.Office).GetColor(Value);
        }
    }
}
