/*
 * Serializes the Office-namespace ink element for a shape. The private readXml and writeXml do the
 * work, and the ShapeElement overrides only forward to them.
 */
using System.Text; 
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class Ink:ShapeElement 
    {
        private string _i;
        private bool? _annotation;

        void readXml(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + "ink"))
            {
                // Uses the non-optional getter, so i is treated as required, unlike annotation.
                _i = r.GetString("i");
                _annotation = r.GetOptionalBoolean("annotation");  
            }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            this.readXml(context);
        }

        void writeXml(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace + "ink"))
            {
                // Written with SetString, mirroring the required read of i.
                w.SetString("i", _i);
                w.SetOptionalBoolean("annotation", _annotation);
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            this.writeXml(context);
        }
    }
}
