/*
 * ReadXml takes an optional v:ext and the r children of o:rules, each parsed as a Rule, and
 * WriteXml emits the attribute and then the list.
 */
using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml.Drawing
{
    /// <summary>
    /// The connection rules of a shape layout, written back in the order read.
    /// </summary>
    class Rules : IOfficeXmlSerializable
    {
        private Ext? _ext;
        private readonly List<Rule> _rules = new List<Rule>();

        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read(VmlConstants.OfficeNamespace + "rules"))
            {
                _ext = r.GetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext");
                // Clearing first lets the same instance be read again without keeping the rules of
                // the earlier element.
                _rules.Clear();
                _rules.AddRange(r.ReadOptionalWhile<Rule>("r"));
            }
        }

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write(VmlConstants.OfficeNamespace + "rules"))
            {
                // The attribute is set before any r element is written.
                w.SetOptionalEnum<Ext>(VmlConstants.VmlNamespace + "ext", _ext);
                w.WriteElements(_rules);
            }
        }
    }
}
