using System.Collections.Generic;

namespace AlroRia.Core.Serialization.Xml
{
    /// <summary>
    /// An extension list ("extLst"): its "ext" children are not understood here and are kept as
    /// their XML text, each with the namespaces it uses, so they are written back unchanged.
    /// </summary>
    public class ExtensionList : IOfficeXmlSerializable
    {
        readonly List<string> _extensions = new List<string>();

        public List<string> Extensions
        {
            get { return _extensions; }
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("extLst"))
            {
                _extensions.Clear();
                while (c.ReaderLocalName != null)
                    _extensions.Add(c.Reader.ReadOuterXml());
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("extLst"))
                foreach (var extension in _extensions)
                    c.Writer.WriteRaw(extension);
        }
    }
}
