/*
 * Adds a crop flag to the locking attributes of the base class and serializes both inside one
 * "picLocks" element.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    public class PictureLocking : Locking, IOfficeXmlSerializable
    {
        private bool noCrop;

        public bool NoCrop
        {
            get { return noCrop; }
            set { noCrop = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("picLocks"))
            {
                // An absent noCrop attribute reads as false, and the write passes the same false
                // default, so the two sides agree.
                NoCrop = c.GetOptionalBoolean("noCrop", false);
                
                ReadAttributes(c);

                c.WarnIf("ext");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("picLocks"))
            {
                c.SetOptionalBoolean("noCrop", NoCrop, false);

                WriteAttributes(c);

                c.WarnIf("ext");
            }
        }
    }
}
