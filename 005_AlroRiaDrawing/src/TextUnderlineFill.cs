/*
 * Handles the two forms of underline fill: "uFillTx", an empty element, and "uFill", which wraps
 * fill properties. ReadTextUnderlineFill, the static reader, picks the class from the current
 * element name. Each subclass reads and writes its own element.
 */
using AlroRia.Core;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public abstract class TextUnderlineFillBase :
        IOfficeXmlSerializable
    {
        public abstract void ReadXml(ReadContext context);

        public abstract void WriteXml(WriteContext context);

        /// <summary>
        /// Returns null for any other element name and reads nothing, so the underline fill is
        /// optional at this position.
        /// </summary>
        internal static TextUnderlineFillBase ReadTextUnderlineFill(ReadContext cc)
        {
            switch (cc.Reader.LocalName)
            {
                case "uFillTx":
                    return cc.ReadElement<TextUnderlineFill>();
                case "uFill":
                    return cc.ReadElement<TextUnderlineFillGroupWrapper>();
            }
            return null;
        }
    }

    public class TextUnderlineFill : TextUnderlineFillBase
    {
        public override void ReadXml(ReadContext context)
        {
            using (context.Read("uFillTx"))
            {
            }
        }

        public override void WriteXml(WriteContext context)
        {
            using (context.Write("uFillTx"))
            {
            }
        }
    }

    /// <summary>
    /// Internal wrapper class. Its fill can only be set by reading, and writing emits it again
    /// inside "uFill".
    /// </summary>
    class TextUnderlineFillGroupWrapper : TextUnderlineFillBase
    {
        internal const string xmlName = "uFill";

        FillProperties FillProperties;

        public override void ReadXml(ReadContext context)
        {
            using (var c = context.Read(xmlName))
            {
                // The fill is read from the first child inside "uFill", using the shared fill
                // reader.
                FillProperties = Drawing.FillProperties.ReadFillProperties(c);
            }
        }

        public override void WriteXml(WriteContext context)
        {
            using (var c = context.Write(xmlName))
            {
                c.WriteElement(FillProperties);
            }
        }
    }
}
