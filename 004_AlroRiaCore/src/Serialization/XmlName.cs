namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// The name of an element or attribute. A plain string converts to a name without namespace:
    /// an element then takes the namespace of its context and an attribute stays unqualified.
    /// </summary>
    public sealed class XmlName
    {
        readonly XmlNamespace _namespace;
        readonly string _localName;

        public XmlName(XmlNamespace ns, string localName)
        {
            _namespace = ns;
            _localName = localName;
        }

        public XmlNamespace Namespace { get { return _namespace; } }
        public string LocalName { get { return _localName; } }

        public static implicit operator XmlName(string localName)
        {
            return localName == null ? null : new XmlName(null, localName);
        }

        internal string Key
        {
            get { return _namespace == null ? _localName : "{" + _namespace.NamespaceUri + "}" + _localName; }
        }

        public override string ToString()
        {
            return _namespace == null ? _localName : _namespace.Prefix + ":" + _localName;
        }
    }
}
