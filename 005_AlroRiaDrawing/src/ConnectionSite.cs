/*
 * Holds one connection site of a shape geometry, an angle string and an adjustable point, and
 * reads or writes it as a "cxn" element. Reading takes the "ang" attribute and the "pos" child,
 * and writing emits them under the same names in the same order.
 */
using System;
using System.Text;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    internal class ConnectionSite : IOfficeXmlSerializable
    {
        /// <summary>
        /// The angle is kept as the raw attribute string, so no number parsing or range check
        /// happens in this class.
        /// </summary>
        private String ang;
        public String Angle
        {
            get
            {
                return ang;
            }
            set
            {
                ang = value;
            }
        }

        private AdjPoint2D pos;
        public AdjPoint2D Position
        {
            get
            {
                return pos;
            }
            set
            {
                pos = value;
            }
        }

        #region IOfficeXmlSerializable Members

        /// <summary>
        /// Position is read as an AdjPoint2D under the element name "pos", not under that type's
        /// own element name.
        /// </summary>
        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (ReadContext c = context.Read("cxn"))
            {
                Angle = c.GetString("ang");
                Position = c.ReadElementAs<AdjPoint2D>("pos");
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (WriteContext c = context.Write("cxn"))
            {
                c.SetString("ang", Angle);
                c.WriteElementAs(Position, "pos");
            }
        }

        #endregion
    }
}
