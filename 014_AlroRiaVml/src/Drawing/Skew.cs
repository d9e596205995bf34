/*
 * Serializes a shape's skew element through the ShapeElement read and write hooks. It holds an
 * optional ext in the VML namespace, an on flag and four strings. The offset, origin and matrix
 * values are kept as raw text and never parsed here.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class Skew:ShapeElement 
    {
        private Ext? _ext;
        private string _id;
        /// <summary>
        /// Nullable so that a missing on attribute is not confused with on set to false.
        /// </summary>
        private bool? _on;
        private string _offset;
        private string _origin;
        private string _matrix;

        internal override void ReadXmlCore(ReadContext context)
        {
            // Read and write both use the Office namespace for skew, so a round trip keeps the same
            // qualified name.
            using (var _r = context.Read(VmlConstants.OfficeNamespace + "skew"))
            {
                _ext = _r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _id = _r.GetOptionalString("id");
                _on = _r.GetOptionalBoolean("on");
                _offset = _r.GetOptionalString("offset");
                _origin = _r.GetOptionalString("origin");
                // matrix is stored exactly as read; no numeric checking happens in this class.
                _matrix = _r.GetOptionalString("matrix");                 
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var _w = context.Write(VmlConstants.OfficeNamespace + "skew"))
            {
                _w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                // Written in the same order and under the same names as the reads in ReadXmlCore.
                _w.SetOptionalString("id", _id);
                _w.SetOptionalBoolean("on", _on);
                _w.SetOptionalString("offset", _offset);
                _w.SetOptionalString("origin", _origin);
                _w.SetOptionalString("matrix", _matrix);

            }
        }
    }
}
