using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The shape takes the fill of its group ("grpFill"); it has no brush of its own.
    /// </summary>
    public class GroupFillProperties : FillProperties
    {
        internal override void ReadXmlCore(ReadContext context)
        {
            using (context.Read("grpFill")) { }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (context.Write("grpFill")) { }
        }

        internal override Brush ToBrush(ColorScheme colorScheme)
        {
            return null;
        }
    }
}
