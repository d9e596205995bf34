/*
 * Models the outline of a shape or text and raises change notifications for width, fill and dash;
 * it reads and writes the outline as an "ln" element. Width is held in pixels and converted
 * through EmuConverter, from EMU when read and back to EMU when written. Reading takes the
 * attributes first, then the children in a fixed order: fill, dash, join, head end, tail end and
 * extension list; writing uses the same order. The join is kept as the name of its own element, so
 * writing recreates that element, and only a miter join carries a limit.
 */
using AlroRia.Core.Notification;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Internals;

namespace AlroRia.Drawing
{
    /// <summary>
    /// The outline of a shape or text ("ln"): width, cap, compound and alignment, then fill, dash,
    /// join and the two line ends, each optional.
    /// </summary>
    public class LineProperties : ViewModelBase, IOfficeXmlSerializable
    {
        /// <summary>
        /// Null means the file gave no width; a null width is then left out when written.
        /// </summary>
        private double? w;
        private string cap; // rnd, sq or flat
        private string cmpd; // sng, dbl, thickThin, thinThick or tri
        private string algn;
        private LineFillProperties fill;
        private LineDashProperties dash;
        private string join;
        private int? miterLimit;
        private LineEndProperties headEnd;
        private LineEndProperties tailEnd;
        private OfficeArtExtensionList extLst;

        /// <summary>
        /// In pixels, written in EMU.
        /// </summary>
        public double? Width
        {
            get { return w; }
            set { w = value; notifyPropertyChanged("Width"); }
        }

        public string Alignment { get { return algn; } set { algn = value; } }

        public LineFillProperties LineFillProperties
        {
            get { return fill; }
            set { fill = value; notifyPropertyChanged("LineFillProperties"); }
        }

        public LineDashProperties LineDashProperties
        {
            get { return dash; }
            set { dash = value; notifyPropertyChanged("LineDashProperties"); }
        }

        /// <summary>
        /// round, bevel or miter; the miter limit goes with a miter join.
        /// </summary>
        public string Join { get { return join; } set { join = value; } }
        public int? MiterLimit { get { return miterLimit; } set { miterLimit = value; } }
        public LineEndProperties TailEnd { get { return tailEnd; } set { tailEnd = value; } }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("ln"))
            {
                // -1 stands for an absent attribute, so any negative width also reads as null.
                // Example: 12700 EMU reads as 12700 / 9525, about 1.33 pixels.
                var width = c.GetOptionalInteger64("w", -1);
                w = width < 0 ? (double?)null : EmuConverter.FromEmu(width);
                cap = c.GetOptionalString("cap");
                cmpd = c.GetOptionalString("cmpd");
                algn = c.GetOptionalString("algn");
                fill = LineFillProperties.ReadLineFillProperties(c);
                dash = LineDashProperties.ReadDash(c);
                // If the current element is none of the three joins, no element is consumed and
                // the join field is left unchanged.
                switch (c.ReaderLocalName)
                {
                    case "round":
                    case "bevel":
                        join = c.ReaderLocalName;
                        // Round and bevel carry no attributes; the element is opened and closed
                        // only to move the reader past it.
                        using (c.Read(join)) { }
                        break;
                    case "miter":
                        join = "miter";
                        using (ReadContext m = c.Read("miter"))
                            miterLimit = m.GetOptionalInteger("lim");
                        break;
                }
                headEnd = c.ReadOptionalElementAs<LineEndProperties>("headEnd");
                tailEnd = c.ReadOptionalElementAs<LineEndProperties>("tailEnd");
                extLst = c.ReadOptionalElement<OfficeArtExtensionList>("extLst");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("ln"))
            {
                if (w != null)
                    c.SetInteger("w", EmuConverter.ToEmu(w.Value));
                c.SetOptionalString("cap", cap);
                c.SetOptionalString("cmpd", cmpd);
                c.SetOptionalString("algn", algn);
                c.WriteOptionalElement(fill);
                c.WriteOptionalElement(dash);
                // The join string becomes the element name, so it must be "round", "bevel" or
                // "miter" for the output to be one the reader accepts.
                if (join != null)
                    using (WriteContext j = c.Write(join))
                        if (join == "miter")
                            j.SetOptionalInteger("lim", miterLimit);
                c.WriteOptionalElementAs(headEnd, "headEnd");
                c.WriteOptionalElementAs(tailEnd, "tailEnd");
                c.WriteOptionalElement(extLst);
            }
        }
    }
}
