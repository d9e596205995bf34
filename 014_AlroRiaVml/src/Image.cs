/*
 * Serializes a VML image shape. Attributes are handled by an ImageAttributes instance and the
 * content by the ShapeBase helpers, in that order on both read and write.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    class Image:ShapeBase
    {
        /// <summary>
        /// Created along with the object, so ReadXml can fill it without a null check.
        /// </summary>
        ImageAttributes _imageAttributes = new ImageAttributes();

        public override void ReadXml(ReadContext context)
        {
            using(ReadContext r = context.Read(VmlConstants.VmlNamespace + "image"))
            {
                // Attributes are handled before the content, the same order WriteXml uses.
                _imageAttributes.ReadXml(r);
                ReadXmlContent(r);
            }
        }


        public override void WriteXml(WriteContext context)
        {
            using (WriteContext w = context.Write(VmlConstants.VmlNamespace + "image"))
            {
                _imageAttributes.WriteXml(w);
                WriteXmlContent(w); 
            }
        }
    }
}
