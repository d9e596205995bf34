/*
 * Serializes the unqualified proxy element, which has four optional attributes. Read and write use
 * the same attribute names in the same order, so the two methods mirror each other field for
 * field.
 */
using AlroRia.Core.Serialization; 

namespace AlroRia.Vml.Drawing
{
    class Proxy:IOfficeXmlSerializable 
    {
        private string _start;
        private string _end;
        private string idref;
        /// <summary>
        /// int? so that an absent connectloc stays null instead of becoming 0.
        /// </summary>
        private int? connectloc;

        public void ReadXml(ReadContext context)
        {
            // The element name is unqualified, with no namespace prefix.
            using (var r = context.Read("proxy"))
            {
                _start = r.GetOptionalString("start");
                _end = r.GetOptionalString("end");
                idref = r.GetOptionalString("idref");
                connectloc = r.GetOptionalInteger("connectloc"); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write("proxy"))
            {
                w.SetOptionalString("start", _start);
                w.SetOptionalString("end", _end);
                w.SetOptionalString("idref", idref);
                w.SetOptionalInteger("connectloc", connectloc); 
            }
        }
    }
}
