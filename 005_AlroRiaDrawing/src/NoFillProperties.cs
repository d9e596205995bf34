using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// No fill: the empty "noFill" element, drawn with no brush.
    /// </summary>
    public class NoFillProperties : LineFillProperties
    {
        internal override void ReadXmlCore(ReadContext context)
        {
            using (context.Read("noFill")) { }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (context.Write("noFill")) { }
        }

        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            return null;
        }
    }
}
