/*
 * Serializes one rel entry of a relation table: ext in the VML namespace plus three optional id
 * strings. RelationTable reads this element as a repeated child.
 */
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    class Relation:IOfficeXmlSerializable
    {
        /// <summary>
        /// RelationTable uses the same literal name when it collects its children, so the two must
        /// stay in agreement.
        /// </summary>
        internal const string xmlName = "rel"; 
        private Ext? _ext;
        /// <summary>
        /// The id strings are kept exactly as read; this class does no lookup or validation on
        /// them.
        /// </summary>
        private string _idsrc;
        private string _iddest;
        private string _idcntr;

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(xmlName))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                _idsrc = r.GetOptionalString("idsrc");
                _iddest = r.GetOptionalString("iddest");
                _idcntr = r.GetOptionalString("idcntr"); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write(xmlName))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.SetOptionalString("idsrc", _idsrc);
                w.SetOptionalString("iddest", _iddest);
                w.SetOptionalString("idcntr", _idcntr); 
            }
        }
    }
}
