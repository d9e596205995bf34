using System;
using System.Linq;
using System.Text;
using AlroRia.Core.Serialization;
using System.Windows.Media;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// Specifies an arc.
    /// </summary>
    /// <remarks>
    /// <para>The elliptical arc is drawn from the current point to the endpoint defined by this arc. The arc is guaranteed to be concave (curving inward) when looking from the start point to the endpoint.</para>
    /// <para>'wR' and 'hR' provides the horizontal and vertical radii of the ellipse. 'stAng' is the start angle and it describes what angle on the ellipse the arc should begin at. 'swAng' us the 'sweep' angle and it describes how far from the start angle around the ellipse the arc should go.</para>
    /// <para>This element should never be empty. There is a minimum requirement for the data stored in this element. Both the 'wR' and the 'hR' attributes must be greater than zero and the 'swAng' and 'stAng' attributes must be specified.</para>
    /// <para>If either of these conditions are not met on load, than the entire preset shape geometry should be ignored.</para>
    /// </remarks>
    internal class Path2DArcTo : PathElement
    {
        /// <summary>
        /// Arc command. The four values are stored as raw strings, so they may be literal numbers
        /// or guide names, and they round-trip exactly as read.
        /// </summary>
        internal const String xmlName = "arcTo";

        private String hR;
        private String stAng;
        private String swAng;
        private String wR;

        #region IOfficeXmlSerializable Members

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read(xmlName))
            {
                // The remarks call for radii greater than zero and both angles to be present, but
                // no check is made here. Values are stored as given, and a missing attribute is
                // stored as whatever GetString returns for it.
                wR = c.GetString("wR");
                hR = c.GetString("hR");
                stAng = c.GetString("stAng");
                swAng = c.GetString("swAng");
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write(xmlName))
            {
                // The write order wR, hR, stAng, swAng matches the read order.
                c.SetString("wR", wR);
                c.SetString("hR", hR);
                c.SetString("stAng", stAng);
                c.SetString("swAng", swAng);
            }
        }

        #endregion

        #region Path2DElement Members

        public override PathSegment Segment
        {
            get { throw new NotImplementedException(); }
        }

        #endregion
    }
}
