/*
 * Models paragraph spacing as either a percentage ("spcPct") or points ("spcPts"), inside a named
 * wrapper element such as "lnSpc". The base class reads and writes the wrapper, and each subclass
 * reads and writes the inner element with its "val" attribute. ReadSpacing, the static reader,
 * picks the subclass from the inner element name.
 */
using System;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public abstract class TextSpacing
        : IOfficeXmlSerializableAs
    {
        /// <summary>
        /// Opens the wrapper element, then lets the subclass read the inner element inside it.
        /// </summary>
        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (var c = context.Read(name))
            {
                ReadXmlCore(c);
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (var c = context.Write(name))
            {
                WriteXmlCore(c);
            }
        }

        /// <summary>
        /// Returns null without reading when the current element is not the wrapper with this name.
        /// Once inside, an inner element other than "spcPct" or "spcPts" throws
        /// NotSupportedException.
        /// </summary>
        internal static TextSpacing ReadSpacing(string name, ReadContext context)
        {
            if (context.ReaderLocalName != name)
                return null;

            using (var c = context.Read(name))
            {
                switch (c.ReaderLocalName)
                {
                    case "spcPct":
                        {
                            var pct = new TextSpacingInPercent();
                            pct.ReadXmlCore(c);
                            return pct;
                        }
                    case "spcPts":
                        {
                            var pts = new TextSpacingInPoints();
                            pts.ReadXmlCore(c);
                            return pts;
                        }

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal abstract void ReadXmlCore(ReadContext context);

        internal abstract void WriteXmlCore(WriteContext context);
    }

    public class TextSpacingInPercent :
        TextSpacing
    {
        /// <summary>
        /// Holds the "val" attribute exactly as read; no scaling is applied on read or write.
        /// </summary>
        int val;

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read("spcPct"))
            {
                // "val" is read with GetInteger, not an optional getter, so the attribute is
                // treated as required.
                Value = c.GetInteger("val");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write("spcPct"))
            {
                c.SetInteger("val", Value);
            }
        }
    }

    public class TextSpacingInPoints :
        TextSpacing
    {
        /// <summary>
        /// Holds the "val" attribute unscaled, the same as in the percentage class.
        /// </summary>
        int val;

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read("spcPts"))
            {
                Value = c.GetInteger("val");
            }
        }
        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write("spcPts"))
            {
                c.SetInteger("val", Value);
            }
        }
    }
}
