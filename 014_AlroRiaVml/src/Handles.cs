using System.Collections.Generic;
using AlroRia.Core.Serialization;
using AlroRia.Vml.Serialization;

namespace AlroRia.Vml
{
    /// <summary>
    /// The adjust handles of a shape type, one h element each, written back in the order read.
    /// </summary>
    public class Handles : ShapeElement
    {
        internal const string xmlName = "handles";

        private readonly List<Handle> _handles = new List<Handle>();

        internal override void ReadXmlCore(ReadContext context)
        {
            using (var c = context.Read(VmlConstants.VmlNamespace + xmlName))
            {
                _handles.Clear();
                _handles.AddRange(c.ReadOptionalWhile<Handle>("h"));
            }
        }

        internal override void WriteXmlCore(WriteContext context)
        {
            using (var c = context.Write(VmlConstants.VmlNamespace + xmlName))
                c.WriteElements(_handles);
        }
    }
}
