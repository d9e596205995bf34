using System.Globalization;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A colour of the system ("sysClr", such as windowText); lastClr keeps the colour it had when
    /// the document was saved, and that is what is drawn.
    /// </summary>
    public class SystemColor : ColorBase
    {
        string val;
        string lastClr;

        public string Value
        {
            get { return val; }
            set { val = value; }
        }

        public string LastColor
        {
            get { return lastClr; }
            set { lastClr = value; }
        }

        internal override string ElementName
        {
            get { return "sysClr"; }
        }

        internal override void ReadAttributes(ReadContext context)
        {
            Value = context.GetString("val");
            LastColor = context.GetOptionalString("lastClr");
        }

        internal override void WriteAttributes(WriteContext context)
        {
            context.SetString("val", Value);
            context.SetOptionalString("lastClr", LastColor);
        }

        /// <summary>
        /// Without lastClr, window is white and every other system colour black.
        /// </summary>
        protected override Color GetBaseColor(ColorScheme colorScheme)
        {
            if (LastColor == null)
                return Value == "window" ? Colors.White : Colors.Black;
            var v = int.Parse(LastColor, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return Color.FromRgb((byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }
    }
}
