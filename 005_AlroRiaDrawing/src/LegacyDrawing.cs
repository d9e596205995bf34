using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Stands for a legacy (VML) drawing object in a graphic frame ("legacyDrawing" of the
    /// compatibility namespace), naming it by its shape id.
    /// </summary>
    public class LegacyDrawing : IOfficeXmlSerializable
    {
        private string spid;

        public string ShapeId
        {
            get { return spid; }
            set { spid = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("legacyDrawing"))
                ShapeId = c.GetString("spid");
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write(DrawingConstants.CompatibilityNamespace + "legacyDrawing"))
                c.SetString("spid", ShapeId);
        }
    }
}
