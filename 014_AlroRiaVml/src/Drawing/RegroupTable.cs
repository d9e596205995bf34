/*
 * ReadXml takes an optional v:ext and the entry children of o:regrouptable, each parsed as an
 * Entry, and WriteXml emits the attribute and then the list.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// Maps old group ids to new ones through its entries, written back in the order read.
    /// </summary>
    class RegroupTable : IOfficeXmlSerializable
    {
        private Ext? _ext;
        private readonly List<Entry> _entries = new List<Entry>();

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + "regrouptable"))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                // Clearing first makes a second ReadXml replace the entries instead of appending
                // to those already held.
                _entries.Clear();
                _entries.AddRange(r.ReadOptionalWhile<Entry>("entry"));
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace + "regrouptable"))
            {
                // The attribute is set before any entry element is written.
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.WriteElements(_entries);
            }
        }
    }
}
