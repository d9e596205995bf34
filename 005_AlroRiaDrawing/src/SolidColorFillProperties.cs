/*
 * Holds one optional colour, reads and writes it inside a solidFill element, and turns it into a
 * WPF solid brush by resolving the colour against a colour scheme.
 */
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A fill of one colour ("solidFill"). The colour is optional in the file.
    /// </summary>
    public class SolidColorFillProperties : LineFillProperties
    {
        private ColorBase color;

        public SolidColorFillProperties()
        {
        }

        public SolidColorFillProperties(ColorBase color)
        {
            this.color = color;
        }

        public ColorBase Color
        {
            get { return color; }
            set { color = value; NotifyPropertyChanged("Color"); }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            // Sets the field directly, so reading raises no change notification; an empty
            // solidFill leaves Color null.
            using (ReadContext c = context.Read("solidFill"))
                color = ColorBase.ReadOptionalColor(c);
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("solidFill"))
                c.WriteOptionalElement(color);
        }

        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            // With no colour there is no brush, and null is returned for the caller to handle.
            if (Color == null)
                return null;
            return new SolidColorBrush(Color.ToColor(colorScheme));
        }
    }
}
