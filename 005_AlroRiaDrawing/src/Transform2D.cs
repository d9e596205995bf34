/*
 * Reads and writes the xfrm element, converting the rotation between degrees as a double and an
 * integer count of 60000ths. Missing flips read as false and a missing rotation as 0. Offset and
 * size become new default objects when absent, while the child offset and size stay null unless
 * present. Writing emits each optional child element in the order off, ext, chOff, chExt.
 */
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Placement of a shape ("xfrm"): offset and size, rotation in degrees and flips. The child
    /// offset and size are only there in a group's transform, which maps its children's
    /// coordinates onto its own. The element takes its owner's namespace; its children are
    /// DrawingML.
    /// </summary>
    public class Transform2D : IOfficeXmlSerializable
    {
        private double rot;
        private bool flipH;
        private bool flipV;
        /// <summary>
        /// Offset and size start as default objects, so a new transform writes off and ext unless a
        /// caller sets them to null.
        /// </summary>
        private Point2D off = new Point2D();
        private PositiveSize2D ext = new PositiveSize2D();
        /// <summary>
        /// Child offset and size stay null for an ordinary shape; a null value writes no chOff or
        /// chExt.
        /// </summary>
        private Point2D chOff;
        private PositiveSize2D chExt;

        /// <summary>
        /// Written as rot in 60000ths of a degree.
        /// </summary>
        public double RotationAngle
        {
            get { return rot; }
            set { rot = value; }
        }

        public bool FlipHorizontal
        {
            get { return flipH; }
            set { flipH = value; }
        }

        public bool FlipVertical
        {
            get { return flipV; }
            set { flipV = value; }
        }

        public Point2D Offset
        {
            get { return off; }
            set { off = value; }
        }

        public PositiveSize2D Size
        {
            get { return ext; }
            set { ext = value; }
        }

        public Point2D ChildOffset
        {
            get { return chOff; }
            set { chOff = value; }
        }

        public PositiveSize2D ChildSize
        {
            get { return chExt; }
            set { chExt = value; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("xfrm"))
            {
                // Integer division is avoided by dividing by 60000.0: rot="5400000" gives 90.0
                // degrees and rot="2700000" gives 45.0.
                RotationAngle = c.GetOptionalInteger("rot", 0) / 60000.0;
                FlipHorizontal = c.GetOptionalBoolean("flipH", false);
                FlipVertical = c.GetOptionalBoolean("flipV", false);
                // A missing off or ext is replaced by a new default object rather than null, so
                // Offset and Size are non-null after every read.
                Offset = c.ReadOptionalElementAs<Point2D>("off") ?? new Point2D();
                Size = c.ReadOptionalElementAs<PositiveSize2D>("ext") ?? new PositiveSize2D();
                // These are read without a fallback, so a shape's transform keeps null here and
                // writes nothing back.
                ChildOffset = c.ReadOptionalElementAs<Point2D>("chOff");
                ChildSize = c.ReadOptionalElementAs<PositiveSize2D>("chExt");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.WriteAndSwitch("xfrm", DrawingConstants.DrawingNamespace))
            {
                // The value is rounded to the nearest unit: 30.5 degrees gives 1830000, and any
                // angles closer together than 1/60000 of a degree write the same value.
                c.SetOptionalInteger("rot", (int)System.Math.Round(RotationAngle * 60000), 0);
                c.SetOptionalBoolean("flipH", FlipHorizontal, false);
                c.SetOptionalBoolean("flipV", FlipVertical, false);
                c.WriteOptionalElementAs(Offset, "off");
                c.WriteOptionalElementAs(Size, "ext");
                c.WriteOptionalElementAs(ChildOffset, "chOff");
                c.WriteOptionalElementAs(ChildSize, "chExt");
            }
        }
    }
}
