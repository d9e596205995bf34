/*
 * Reads and writes one shape adjust handle, either an "ahXY" or an "ahPolar" element, choosing by
 * IsPolar. ReadOptionalAdjustHandle looks at the current element, sets IsPolar from its name and
 * then calls ReadXml. ElementName and both axis suffixes are derived from that flag. Each
 * attribute name is a prefix plus an axis suffix, and the handle's "pos" child is read and written
 * through AdjPoint2D.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
    /// <summary>
    /// A handle that moves adjust values: an "ahXY" handle drives an x and a y guide, an "ahPolar"
    /// handle a radius and an angle guide. The two guides are kept as the first and second axis.
    /// </summary>
    public class AdjustHandle : IOfficeXmlSerializable
    {
        private bool polar;
        private string gdRef1, min1, max1, gdRef2, min2, max2;
        private AdjPoint2D pos;

        public bool IsPolar { get { return polar; } set { polar = value; } }
        public string Guide1 { get { return gdRef1; } set { gdRef1 = value; } }
        public string Minimum1 { get { return min1; } set { min1 = value; } }
        public string Maximum1 { get { return max1; } set { max1 = value; } }
        public string Guide2 { get { return gdRef2; } set { gdRef2 = value; } }
        public string Minimum2 { get { return min2; } set { min2 = value; } }
        public string Maximum2 { get { return max2; } set { max2 = value; } }
        public AdjPoint2D Position { get { return pos; } set { pos = value; } }

        string ElementName { get { return polar ? "ahPolar" : "ahXY"; } }
        /// <summary>
        /// These axis suffixes follow gdRef, min and max. An XY handle uses gdRefX and maxY, and a
        /// polar one uses gdRefR and minAng.
        /// </summary>
        string Axis1 { get { return polar ? "R" : "X"; } }
        string Axis2 { get { return polar ? "Ang" : "Y"; } }

        /// <summary>
        /// Returns null when the current element is not a handle, which ends the handle list.
        /// </summary>
        internal static AdjustHandle ReadOptionalAdjustHandle(ReadContext context)
        {
            var name = context.ReaderLocalName;
            if (name != "ahXY" && name != "ahPolar")
                return null;
            // IsPolar must be set before ReadXml runs, because ReadXml requests ElementName. If
            // IsPolar were still false, an ahPolar element would be requested as ahXY.
            var h = new AdjustHandle { IsPolar = name == "ahPolar" };
            ((IOfficeXmlSerializable)h).ReadXml(context);
            return h;
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read(ElementName))
            {
                // All six attributes are read as strings without conversion, in the same order and
                // under the same names that WriteXml uses.
                Guide1 = c.GetOptionalString("gdRef" + Axis1);
                Minimum1 = c.GetOptionalString("min" + Axis1);
                Maximum1 = c.GetOptionalString("max" + Axis1);
                Guide2 = c.GetOptionalString("gdRef" + Axis2);
                Minimum2 = c.GetOptionalString("min" + Axis2);
                Maximum2 = c.GetOptionalString("max" + Axis2);
                Position = c.ReadElementAs<AdjPoint2D>("pos");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            // Element and attribute names are rebuilt from IsPolar here. Flipping IsPolar after
            // reading therefore renames the element and all six attributes on the way out.
            using (WriteContext c = context.Write(ElementName))
            {
                c.SetOptionalString("gdRef" + Axis1, Guide1);
                c.SetOptionalString("min" + Axis1, Minimum1);
                c.SetOptionalString("max" + Axis1, Maximum1);
                c.SetOptionalString("gdRef" + Axis2, Guide2);
                c.SetOptionalString("min" + Axis2, Minimum2);
                c.SetOptionalString("max" + Axis2, Maximum2);
                // Position goes out as a child element named "pos" through AdjPoint2D's
                // WriteXmlAs.
                c.WriteElementAs(Position, "pos");
            }
        }
    }
}
