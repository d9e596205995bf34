/*
 * Carries a wrap element of the word-processing namespace through a read and a write. ReadXmlCore
 * stores its type, side, anchorx and anchory attributes, and WriteXmlCore emits them again under
 * the same names.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Word
{
    /// <summary>
    /// How text wraps around a shape in a word-processing document; the values stay the strings
    /// read.
    /// </summary>
    public class Wrap : ShapeElement
    {
        internal const string xmlName = "wrap";

        /// <summary>
        /// No properties expose these fields, so outside code can neither read nor change them.
        /// They only travel from ReadXmlCore to WriteXmlCore as the strings read.
        /// </summary>
        private string _type;
        private string _side;
        private string _anchorx;
        private string _anchory;

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.WordNamespace + xmlName))
            {
                _type = c.GetOptionalString("type");
                _side = c.GetOptionalString("side");
                _anchorx = c.GetOptionalString("anchorx");
                _anchory = c.GetOptionalString("anchory");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.WordNamespace + xmlName))
            {
                c.SetOptionalString("type", _type);
                c.SetOptionalString("side", _side);
                c.SetOptionalString("anchorx", _anchorx);
                c.SetOptionalString("anchory", _anchory);
            }
        }
    }
}
