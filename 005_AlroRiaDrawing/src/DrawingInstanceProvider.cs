/*
 * Turns a DrawingML element at the reader's position into a serializable object for two recognized
 * kinds: "tbl" in the main namespace becomes a Table, and "legacyDrawing" in the compatibility
 * namespace becomes a LegacyDrawing.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    internal sealed class DrawingInstanceProvider : IOfficeInstanceProvider
    {
        #region IOfficeInstanceProvider Members

        public IOfficeXmlSerializable ReadInstance(ReadContext context)
        {
            if (context.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
            {
                if (context.ReaderLocalName == "tbl")
                    return context.ReadElement<Table>();
            }

            if (context.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/compatibility")
            {
                if (context.ReaderLocalName == "legacyDrawing")
                    return context.ReadElement<LegacyDrawing>();
            }

            // Any other namespace or name returns null without reading anything.
            return null;
        }

        #endregion
    }
}
