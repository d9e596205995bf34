/*
 * Represents a custom line dash pattern as a list of dash stops inside a "custDash" element;
 * LineDashProperties.ReadDash picks this class when the reader is on that element.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Drawing.Serialization;

namespace AlroRia.Drawing
{
    public class CustomDashProperties : LineDashProperties
    {
        /// <summary>
        /// Starts as an empty list so Stops can be filled without assigning it first; the setter
        /// replaces the list object itself.
        /// </summary>
        private List<DashStop> ds = new List<DashStop>();
        public List<DashStop> Stops
        {
            get
            {
                return ds;
            }
            set
            {
                ds = value;
            }
        }

        #region IOfficeXmlSerializable Members

        internal override void ReadXmlCore(ReadContext context)
        {
            using (ReadContext c = context.Read("custDash"))
            {
                // Clearing first stops a repeated read from adding to earlier stops. The loop then
                // takes consecutive "ds" children and ends at the first other name, so a
                // "custDash" with no stops gives an empty list.
                Stops.Clear();
                while (c.ReaderLocalName == "ds")    
                    Stops.Add(c.ReadElement<DashStop>());
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (WriteContext c = context.Write("custDash"))
            {
                foreach (DashStop d in Stops)
                    c.WriteElement(d);
            }
        }

        #endregion
    }
}
