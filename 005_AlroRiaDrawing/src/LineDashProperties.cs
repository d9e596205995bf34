/*
 * Base for line dash styles. ReadDash picks a preset or a custom dash from the current element
 * name, and the explicit interface methods forward serialization to ReadXmlCore and WriteXmlCore.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public abstract class LineDashProperties : IOfficeXmlSerializable
    {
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

        public static LineDashProperties ReadDash(ReadContext context)
        {
            PresetLineDashProperties pDash;
            // For example, a "prstDash" element yields a PresetLineDashProperties and a "custDash"
            // element yields a CustomDashProperties with its stops.
            switch (context.ReaderLocalName)
            {
                case "prstDash":
                    pDash = new PresetLineDashProperties();
                    pDash.ReadXmlCore(context);
                    return pDash;
                case "custDash":
                    return context.ReadElement<CustomDashProperties>();
            }
            // Other element names give null, so callers must check the result before using it.
            return null;
        }
    }
}
