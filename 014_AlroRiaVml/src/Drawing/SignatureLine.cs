/*
 * Serializes the Office-namespace signatureline element through the ShapeElement hooks. It holds
 * an optional ext in the VML namespace and an optional issignatureline flag.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class SignatureLine:ShapeElement 
    {
        private Ext? _ext;
        /// <summary>
        /// Nullable so that an absent attribute stays null rather than false.
        /// </summary>
        private bool? _issignatureline;

        internal override void ReadXmlCore(ReadContext context)
        {
            // The element name is written inline in both methods, so the two must be changed
            // together.
            using (var _r = context.Read(VmlConstants.OfficeNamespace + "signatureline"))
            {
                _ext = _r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _issignatureline = _r.GetOptionalBoolean("issignatureline"); 
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var _w = context.Write(VmlConstants.OfficeNamespace + "signatureline"))
            {
                _w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                _w.SetOptionalBoolean("issignatureline", _issignatureline); 
            }
        }
    }
}
