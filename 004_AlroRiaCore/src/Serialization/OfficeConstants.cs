/*
 * Holds the XML namespaces, with their prefixes, and the relationship-type identifiers used when
 * reading and writing Office Open XML parts: markup compatibility, relationships, variant types
 * and XML Schema instance.
 */
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;

namespace AlroRia.Core.Serialization
{
    public static class OfficeConstants
    {
        internal const string markupCompatibilityUri = "http://schemas.openxmlformats.org/markup-compatibility/2006";
        public const string ImageRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";
        public const string HyperlinkRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink";
        internal static XmlNamespace markupCompatibility = new XmlNamespace("mc", markupCompatibilityUri);
        /// <summary>
        /// RelationshipNamespaceUri is a const, a compile-time value, so using it before its
        /// declaration works; the static fields are created once, in declaration order.
        /// </summary>
        public static readonly XmlNamespace RelationshipNamespace = new XmlNamespace("r", RelationshipNamespaceUri);
        internal static readonly XmlNamespace VariantNamespace = new XmlNamespace("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        internal static readonly XmlNamespace XsiNamespace = new XmlNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

        const string RelationshipNamespaceUri = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    }
}
