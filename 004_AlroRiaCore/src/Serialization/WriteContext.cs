/*
 * Writes XML elements and attributes through one XmlWriter, nesting contexts so that each element
 * is ended when the context that started it is disposed. Write and WriteAndSwitch start an element
 * and return a child context that owns it, while Switch returns a context that owns nothing. Every
 * context made from a root shares its writer and package part, so children must be disposed
 * innermost first, as using blocks do. Attributes must be set on a context before any child
 * element or text is written, since XmlWriter takes attributes only right after a start tag. The
 * optional setters leave out null values and values equal to a default, matching ReadContext,
 * whose getters give the default back for an absent attribute or element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO.Packaging;
using System.Xml;
using AlroRia.Core.Serialization.Internal;

namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// Represents the context of writing serialized data. Write(name) starts an element and gives
    /// a child context for its attributes and children; disposing the child ends the element.
    /// Elements named without a namespace go into the context's namespace.
    /// </summary>
    public class WriteContext : IDisposable
    {
        /// <summary>
        /// Shared by every context from one root; WriteEndElement closes whatever element is
        /// innermost, so disposing contexts out of nesting order would end the wrong element.
        /// </summary>
        readonly XmlWriter _writer;
        /// <summary>
        /// Namespace given to elements named without one; null writes them with a bare local name.
        /// </summary>
        readonly XmlNamespace _namespace;
        readonly PackagePart _part;
        /// <summary>
        /// True only for a context that started an element; Dispose ends an element only then.
        /// </summary>
        readonly bool _ownsElement;
        /// <summary>
        /// Passed to XmlValues.BooleanToString to choose how booleans are spelled; it follows the
        /// namespace of the element the attributes land on.
        /// </summary>
        readonly bool _isOpenXml;

        /// <summary>
        /// Intializes the context.
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        /// <param name="ns">The namespace of the elements written.</param>
        /// <param name="part">The package part being written, if any.</param>
        public WriteContext(XmlWriter writer, XmlNamespace ns, PackagePart part)
        {
            _writer = writer;
            _namespace = ns;
            _part = part;
            // A null namespace counts as Open XML here.
            _isOpenXml = ns == null || ns.IsOpenXml;
        }

        /// <summary>
        /// Starts a document's root element, ended when the context is disposed; the namespaces
        /// given are declared on it.
        /// </summary>
        public WriteContext(XmlName name, XmlNamespace ns, PackagePart part, XmlWriter writer, params XmlNamespace[] namespaces)
            : this(writer, ns, part)
        {
            // The root element is started before the namespace declarations because xmlns
            // attributes have to follow its start tag.
            StartElement(NamespaceOf(name), name.LocalName);
            _ownsElement = true;
            if (namespaces != null)
                foreach (var n in namespaces)
                    DeclareNamespace(n);
        }

        /// <summary>
        /// Chains to the public constructor and then replaces the ownership and boolean-spelling
        /// flags it set, so the flag can follow a different namespace than the one the children
        /// use.
        /// </summary>
        WriteContext(WriteContext parent, XmlNamespace ns, bool ownsElement, bool isOpenXml)
            : this(parent._writer, ns, parent._part)
        {
            _ownsElement = ownsElement;
            _isOpenXml = isOpenXml;
        }

        public XmlWriter Writer
        {
            get { return _writer; }
        }

        public PackagePart Part
        {
            get { return _part; }
        }

        public XmlNamespace Namespace
        {
            get { return _namespace; }
        }

        public virtual void Dispose()
        {
            // A context from Switch owns nothing, so disposing it writes nothing and the element
            // stays open for the context that started it.
            if (_ownsElement)
                _writer.WriteEndElement();
        }

        XmlNamespace NamespaceOf(XmlName name)
        {
            // A name's own namespace wins; a name without one written in a context whose namespace
            // is X goes into X.
            return name.Namespace ?? _namespace;
        }

        /// <summary>
        /// Starts an element.
        /// </summary>
        public WriteContext Write(XmlName name)
        {
            var ns = NamespaceOf(name);
            StartElement(ns, name.LocalName);
            // The child takes the element's namespace, so its own unqualified children go there
            // too.
            return new WriteContext(this, ns, true, ns == null || ns.IsOpenXml);
        }

        /// <summary>
        /// Starts an element in this namespace whose children go into another one.
        /// </summary>
        public WriteContext WriteAndSwitch(XmlName name, XmlNamespace ns)
        {
            var own = NamespaceOf(name);
            StartElement(own, name.LocalName);
            // The flag follows the element's own namespace, not ns, because attributes set on the
            // child still belong to this element.
            return new WriteContext(this, ns, true, own == null || own.IsOpenXml);
        }

        /// <summary>
        /// Writes on at the same place, with elements going into another namespace.
        /// </summary>
        public WriteContext Switch(XmlNamespace ns)
        {
            // Same element, so the boolean spelling stays as it is.
            return new WriteContext(this, ns, false, _isOpenXml);
        }

        void StartElement(XmlNamespace ns, string localName)
        {
            if (ns == null)
                _writer.WriteStartElement(localName);
            else
                _writer.WriteStartElement(ns.Prefix, localName, ns.NamespaceUri);
        }

        public void DeclareNamespace(XmlNamespace ns)
        {
            // Writes an xmlns:prefix declaration as an attribute of the open element, so it must
            // come before any child.
            _writer.WriteAttributeString("xmlns", ns.Prefix, null, ns.NamespaceUri);
        }

        /// <summary>
        /// Nothing read is pending on write; the name is only reported in debug output.
        /// </summary>
        public void WarnIf(XmlName name)
        {
            // Writes nothing to the XML.
            Debug.WriteLine("Not written: " + name);
        }

        #region attributes
        public void SetString(XmlName name, string value)
        {
            // Attributes named without a namespace stay unqualified; the context's namespace
            // applies only to elements.
            if (name.Namespace == null)
                _writer.WriteAttributeString(name.LocalName, value);
            else
                _writer.WriteAttributeString(name.Namespace.Prefix, name.LocalName, name.Namespace.NamespaceUri, value);
        }

        public void SetOptionalString(XmlName name, string value)
        {
            if (value != null)
                SetString(name, value);
        }

        public void SetOptionalString(XmlName name, string value, string defaultValue)
        {
            // A value equal to the default is left out, since GetOptionalString with that default
            // gives it back for an absent attribute.
            if (value != null && value != defaultValue)
                SetString(name, value);
        }

        public void SetBoolean(XmlName name, bool value)
        {
            SetString(name, XmlValues.BooleanToString(value, _isOpenXml));
        }

        public void SetOptionalBoolean(XmlName name, bool? value)
        {
            if (value != null)
                SetBoolean(name, value.Value);
        }

        public void SetOptionalBoolean(XmlName name, bool? value, bool defaultValue)
        {
            if (value != null && value.Value != defaultValue)
                SetBoolean(name, value.Value);
        }

        /// <summary>
        /// Takes a long so int and uint values both widen without loss; the invariant culture
        /// writes -1200 as "-1200" in any culture.
        /// </summary>
        public void SetInteger(XmlName name, long value)
        {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetOptionalInteger(XmlName name, int? value)
        {
            if (value != null)
                SetInteger(name, value.Value);
        }

        public void SetOptionalInteger(XmlName name, int? value, int defaultValue)
        {
            // For example, value 0 with default 0 writes nothing.
            if (value != null && value.Value != defaultValue)
                SetInteger(name, value.Value);
        }

        public void SetOptionalInteger64(XmlName name, long value, long defaultValue)
        {
            if (value != defaultValue)
                SetInteger(name, value);
        }

        public void SetDouble(XmlName name, double value)
        {
            SetString(name, XmlValues.DoubleToString(value));
        }

        public void SetOptionalDouble(XmlName name, double? value)
        {
            if (value != null)
                SetDouble(name, value.Value);
        }

        public void SetOptionalDouble(XmlName name, double? value, double defaultValue)
        {
            // Compares exactly, so a value differing from the default only in its last bit is
            // still written.
            if (value != null && value.Value != defaultValue)
                SetDouble(name, value.Value);
        }

        public void SetEnum<T>(XmlName name, T value) where T : struct
        {
            SetString(name, XmlValues.EnumToString(value));
        }

        public void SetOptionalEnum<T>(XmlName name, T? value) where T : struct
        {
            if (value != null)
                SetEnum(name, value.Value);
        }

        public void SetOptionalEnum<T>(XmlName name, T? value, T defaultValue) where T : struct
        {
            // EqualityComparer is used because == is not defined for an unconstrained struct T.
            if (value != null && !EqualityComparer<T>.Default.Equals(value.Value, defaultValue))
                SetEnum(name, value.Value);
        }
        #endregion

        #region elements
        public void WriteString(string text)
        {
            _writer.WriteString(text);
        }

        public void WriteElementString(XmlName name, string value)
        {
            // The child context owns the element, so leaving the using block writes its end tag
            // after the text.
            using (var c = Write(name))
                c.WriteString(value);
        }

        public void WriteOptionalElementString(XmlName name, string value)
        {
            if (value != null)
                WriteElementString(name, value);
        }

        public void WriteElement(IOfficeXmlSerializable item)
        {
            item.WriteXml(this);
        }

        public void WriteOptionalElement(IOfficeXmlSerializable item)
        {
            if (item != null)
                item.WriteXml(this);
        }

        public void WriteElements<T>(IEnumerable<T> items) where T : IOfficeXmlSerializable
        {
            // Each item writes its own element, name included, into this context.
            foreach (var item in items)
                item.WriteXml(this);
        }

        /// <summary>
        /// Writes the items inside a list element; a null list writes nothing, and an empty one
        /// only when writeEmpty is set.
        /// </summary>
        public void WriteOptionalElementList<T>(IEnumerable<T> items, XmlName name, bool writeEmpty) where T : IOfficeXmlSerializable
        {
            if (items == null)
                return;
            // Copies the items so they are enumerated once and can be counted before the list
            // element is started.
            var list = new List<T>(items);
            if (list.Count == 0 && !writeEmpty)
                return;
            // Items go into the child context, so unqualified item names take the list element's
            // namespace.
            using (var c = Write(name))
                c.WriteElements(list);
        }

        public void WriteElementAs(IOfficeXmlSerializableAs item, string name)
        {
            item.WriteXmlAs(name, this);
        }

        public void WriteOptionalElementAs(IOfficeXmlSerializableAs item, string name)
        {
            if (item != null)
                item.WriteXmlAs(name, this);
        }

        public void WriteElementIntegerAttribute(XmlName name, long value)
        {
            WriteElementIntegerAttribute(name, "val", value);
        }

        public void WriteElementIntegerAttribute(XmlName name, string attribute, long value)
        {
            using (var c = Write(name))
                c.SetInteger(attribute, value);
        }

        public void WriteElementUIntegerAttribute(XmlName name, uint value)
        {
            // The uint widens to long, so a value such as 4000000000 is written in full.
            WriteElementIntegerAttribute(name, "val", value);
        }

        public void WriteOptionalElementIntegerAttribute(XmlName name, int? value)
        {
            if (value != null)
                WriteElementIntegerAttribute(name, value.Value);
        }

        /// <summary>
        /// Writes the element only when the value differs from the default, as the reader gives
        /// the default back for an absent element.
        /// </summary>
        public void WriteOptionalElementIntegerAttribute(XmlName name, int value, int defaultValue)
        {
            // For example, value 3 with default 0 writes the element; value 0 writes nothing.
            if (value != defaultValue)
                WriteElementIntegerAttribute(name, value);
        }

        public void WriteOptionalElementDoubleAttribute(XmlName name, double? value)
        {
            if (value != null)
                using (var c = Write(name))
                    c.SetDouble("val", value.Value);
        }

        /// <summary>
        /// Writes the element only when the value differs from the default, as the reader gives
        /// the default back for an absent element.
        /// </summary>
        public void WriteOptionalElementBooleanAttribute(XmlName name, bool value, bool defaultValue)
        {
            // The val attribute is always written when the element is, even for true, though the
            // reader treats a present element without it as true.
            if (value != defaultValue)
                using (var c = Write(name))
                    c.SetBoolean("val", value);
        }

        public void WriteOptionalElementBooleanAttribute(XmlName name, bool? value)
        {
            if (value != null)
                using (var c = Write(name))
                    c.SetBoolean("val", value.Value);
        }

        public void WriteOptionalElementStringAttribute(XmlName name, string value)
        {
            if (value != null)
                using (var c = Write(name))
                    c.SetString("val", value);
        }

        public void WriteOptionalElementEnumAttribute<T>(XmlName name, T? value) where T : struct
        {
            if (value != null)
                using (var c = Write(name))
                    c.SetEnum("val", value.Value);
        }
        #endregion

        /// <summary>
        /// Stores the bytes as a new part related to this one and returns the relationship id.
        /// </summary>
        public string WriteInlinePart(CachedPart data)
        {
            var uri = PackUriHelper.GetRelativeUri(_part.Uri, data.Uri);
            // An existing part at that address is reused with its current content type; only a new
            // part takes data.ContentType.
            var target = _part.Package.PartExists(data.Uri) ? _part.Package.GetPart(data.Uri) : _part.Package.CreatePart(data.Uri, data.ContentType);
            using (var stream = target.GetStream())
            {
                // Truncates first so that a longer old content leaves no trailing bytes after the
                // new data.
                stream.SetLength(0);
                stream.Write(data.Data, 0, data.Data.Length);
            }
            // Each call adds a new relationship, even when the part already existed, and the
            // caller stores the id it returns.
            return _part.CreateRelationship(uri, TargetMode.Internal, data.RelationshipType).Id;
        }
    }
}
