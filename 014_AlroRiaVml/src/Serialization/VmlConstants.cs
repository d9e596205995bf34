/*
 * Gathers the URIs, prefixed XmlNamespace instances, relationship type and content type for VML
 * drawings in one place so that other code can refer to them by name.
 */
using AlroRia.Core.Serialization;

namespace AlroRia.Vml.Serialization
{
    public class VmlConstants
    {
        public const string OfficeNamespaceUri = "urn:schemas-microsoft-com:office:office";
        public const string VmlNamespaceUri = "urn:schemas-microsoft-com:vml";
        internal const string ExcelNamespaceUri = "urn:schemas-microsoft-com:office:excel";
        internal const string WordNamespaceUri = "urn:schemas-microsoft-com:office:word";
        /// <summary>
        /// Unlike the other namespaces, this one writes its URI inline instead of using a constant.
        /// </summary>
        internal static XmlNamespace PowerpointNamespace = new XmlNamespace("vmlp", "urn:schemas-microsoft-com:office:powerpoint", false);
        /// <summary>
        /// Built from the URI constants above, so a namespace's prefix object and its bare URI
        /// constant cannot drift apart.
        /// </summary>
        internal static readonly XmlNamespace OfficeNamespace = new XmlNamespace("o", OfficeNamespaceUri, false);
        public static readonly XmlNamespace ExcelNamespace = new XmlNamespace("x", ExcelNamespaceUri, false);
        public static readonly XmlNamespace VmlNamespace = new XmlNamespace("v", VmlNamespaceUri, false);
        internal static XmlNamespace WordNamespace = new XmlNamespace("wvml", WordNamespaceUri, false);
        public const string VmlRelationshipUri = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";
        public const string VmlContentType = "application/vnd.openxmlformats-officedocument.vmlDrawing";
    }
}
