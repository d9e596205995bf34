/*
 * A position held in pixels and stored as x and y EMU attributes, converted by EmuConverter both
 * ways. The caller passes the element name, so one class serves both "off" and "chOff". A missing
 * attribute reads as 0. Writing always emits both attributes, even when they are 0.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Internals;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A position ("off", "chOff"), written in EMU and kept in pixels.
    /// </summary>
    public class Point2D : IOfficeXmlSerializableAs
    {
        private double x;
        private double y;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                X = EmuConverter.FromEmu(c.GetOptionalInteger64("x", 0));
                Y = EmuConverter.FromEmu(c.GetOptionalInteger64("y", 0));
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                // X and Y are converted back to EMU at write time, so the file always holds EMU
                // whatever was set in pixels.
                c.SetInteger("x", EmuConverter.ToEmu(X));
                c.SetInteger("y", EmuConverter.ToEmu(Y));
            }
        }
    }
}
