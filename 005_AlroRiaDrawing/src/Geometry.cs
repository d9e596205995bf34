/*
 * Base for shape geometries that can become a WPF geometry and be serialized. ReadGeometry checks
 * the current element name, builds a custom or preset geometry and calls its ReadXmlCore directly.
 * The explicit interface methods forward to ReadXmlCore and WriteXmlCore as well, so subclasses
 * implement serialization only there.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;
using System.Windows;
using System.Windows.Media;

namespace AlroRia.Drawing
{
    public abstract class Geometry : IOfficeXmlSerializable
    {
        /// <summary>
        /// Builds the System.Windows.Media geometry for the given shape properties; what the arrows
        /// flag changes is up to each subclass.
        /// </summary>
        internal abstract System.Windows.Media.Geometry GetWPFGeometry(ShapeProperties shape, bool arrows);

        internal static Geometry ReadGeometry(ReadContext context)
        {
            switch (context.ReaderLocalName)
            {                
                case "custGeom":
                    CustomGeometry2D c = new CustomGeometry2D();
                    c.ReadXmlCore(context);
                    return c;
                case "prstGeom":
                    PresetGeometry2D p = new PresetGeometry2D();
                    p.ReadXmlCore(context);
                    return p;
            }
            // Any name other than "custGeom" or "prstGeom" yields null and nothing is read.
            return null;
        }

        #region IOfficeXmlSerializable Members

        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            this.ReadXmlCore(context);
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            this.WriteXmlCore(context);
        }

        #endregion
    }
}
