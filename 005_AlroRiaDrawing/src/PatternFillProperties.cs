using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A two-colour pattern ("pattFill") named by prst (pct5, horz, dkDnDiag ...), with its
    /// foreground and background colours.
    /// </summary>
    public class PatternFillProperties : LineFillProperties
    {
        private string prst;
        private ColorBase fgClr;
        private ColorBase bgClr;

        public string Preset { get { return prst; } set { prst = value; } }
        public ColorBase ForegroundColor { get { return fgClr; } set { fgClr = value; } }
        public ColorBase BackgroundColor { get { return bgClr; } set { bgClr = value; } }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("pattFill"))
            {
                prst = c.GetOptionalString("prst");
                fgClr = ColorBase.ReadOptionalColorAs("fgClr", c);
                bgClr = ColorBase.ReadOptionalColorAs("bgClr", c);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("pattFill"))
            {
                c.SetOptionalString("prst", prst);
                if (fgClr != null)
                    fgClr.WriteXmlAs(c, "fgClr");
                if (bgClr != null)
                    bgClr.WriteXmlAs(c, "bgClr");
            }
        }

        /// <summary>
        /// The pattern bitmaps are not held here, so the foreground colour stands for the pattern.
        /// </summary>
        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            var c = ForegroundColor ?? BackgroundColor;
            return c == null ? null : new SolidColorBrush(c.ToColor(colorScheme));
        }
    }
}
