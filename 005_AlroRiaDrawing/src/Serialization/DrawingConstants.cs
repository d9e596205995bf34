using AlroRia.Core.Serialization;

namespace AlroRia.Drawing.Serialization
{
    /// <summary>
    /// The DrawingML namespaces, so readers and writers of the drawing parts agree on prefixes.
    /// </summary>
    public static class DrawingConstants
    {
        public const string DrawingNamespaceUri = "http://schemas.openxmlformats.org/drawingml/2006/main";
        public static readonly XmlNamespace DrawingNamespace = new XmlNamespace("a", DrawingNamespaceUri);
        public static readonly XmlNamespace CompatibilityNamespace = new XmlNamespace("com", "http://schemas.openxmlformats.org/drawingml/2006/compatibility");
    }
}
