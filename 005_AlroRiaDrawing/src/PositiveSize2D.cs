/*
 * An extent held in pixels and stored as cx and cy EMU attributes, converted by EmuConverter both
 * ways. The caller passes the element name, so one class serves "ext" and "chExt". A missing cx or
 * cy reads as 0, and writing always emits both.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Internals;

namespace AlroRia.Drawing
{
    /// <summary>
    /// An extent ("ext", "chExt"), written in EMU as cx and cy and kept in pixels.
    /// </summary>
    public class PositiveSize2D : IOfficeXmlSerializableAs
    {
        private double width;
        private double height;

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        void IOfficeXmlSerializableAs.ReadXmlAs(string name, ReadContext context)
        {
            using (ReadContext c = context.Read(name))
            {
                // The sign of the values is not checked on read or write; they are taken as
                // converted.
                Width = EmuConverter.FromEmu(c.GetOptionalInteger64("cx", 0));
                Height = EmuConverter.FromEmu(c.GetOptionalInteger64("cy", 0));
            }
        }

        void IOfficeXmlSerializableAs.WriteXmlAs(string name, WriteContext context)
        {
            using (WriteContext c = context.Write(name))
            {
                c.SetInteger("cx", EmuConverter.ToEmu(Width));
                c.SetInteger("cy", EmuConverter.ToEmu(Height));
            }
        }
    }
}
