/*
 * Serializes the relationtable element: an optional ext attribute followed by any number of rel
 * children, held in a list that the table owns.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization; 

namespace AlroRia.Vml.Drawing
{
    class RelationTable : IOfficeXmlSerializable
    {
        private Ext? _ext;
        /// <summary>
        /// readonly, so ReadXml refills this same list instead of replacing it.
        /// </summary>
        private readonly List<Relation> _relations = new List<Relation>();

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read("relationtable"))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                // Cleared first so that reading twice into one instance does not add to the
                // earlier relations.
                _relations.Clear();
                // ReadOptionalWhile gathers the rel children, which are added in the order they
                // are returned.
                _relations.AddRange(r.ReadOptionalWhile<Relation>("rel")); 
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write("relationtable"))
            {
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext); 
                w.WriteElements(_relations); 
            }
        }
    }
}
