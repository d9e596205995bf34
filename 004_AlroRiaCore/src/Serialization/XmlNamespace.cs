namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// A namespace URI with the prefix written for it. Adding a local name to it gives the
    /// qualified name of an element or attribute.
    /// </summary>
    public class XmlNamespace
    {
        readonly string _prefix;
        readonly string _namespaceUri;
        readonly bool _isOpenXml;

        public XmlNamespace(string prefix, string namespaceUri)
            : this(prefix, namespaceUri, true)
        {
        }

        /// <summary>
        /// A namespace that is not Open XML (VML and its office extensions) writes its booleans
        /// as "t" and "f".
        /// </summary>
        public XmlNamespace(string prefix, string namespaceUri, bool isOpenXml)
        {
            _prefix = prefix;
            _namespaceUri = namespaceUri;
            _isOpenXml = isOpenXml;
        }

        public string Prefix { get { return _prefix; } }
        public string NamespaceUri { get { return _namespaceUri; } }
        public bool IsOpenXml { get { return _isOpenXml; } }

        public static XmlName operator +(XmlNamespace ns, string localName)
        {
            return new XmlName(ns, localName);
        }

        public override string ToString()
        {
            return _namespaceUri;
        }
    }
}
