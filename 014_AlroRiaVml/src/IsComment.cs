/*
 * Reads and writes the iscomment element of the presentation namespace through ShapeElement's read
 * and write hooks; its one attribute is qualified with the VML namespace, not the element's.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Drawing;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// Marks a presentation shape as a comment; only the optional ext attribute is kept.
    /// </summary>
    public class IsComment : ShapeElement
    {
        internal const string xmlName = "iscomment";

        /// <summary>
        /// Filled from GetOptionalEnum on read and passed back unchanged to SetOptionalEnum on
        /// write.
        /// </summary>
        private Ext? _ext;

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.PowerpointNamespace + xmlName))
                _ext = c.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.PowerpointNamespace + xmlName))
                c.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
        }
    }
}
