using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Word
{
    /// <summary>
    /// One side of the border of a shape in a word-processing document. The sides differ only in
    /// their element name; the values stay the strings read.
    /// </summary>
    public abstract class Border : ShapeElement
    {
        private string _type;
        private string _width;
        private string _shadow;

        internal abstract string XmlName { get; }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.WordNamespace + XmlName))
            {
                _type = c.GetOptionalString("type");
                _width = c.GetOptionalString("width");
                _shadow = c.GetOptionalString("shadow");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.WordNamespace + XmlName))
            {
                c.SetOptionalString("type", _type);
                c.SetOptionalString("width", _width);
                c.SetOptionalString("shadow", _shadow);
            }
        }
    }
}
