using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using AlroRia.Core.Serialization.Internal;

namespace AlroRia.Core.Serialization
{
    /// <summary>
    /// Represents the context of reading a serialized data. Read(name) enters an element and gives
    /// a child context holding its attributes and positioned on its first child; disposing the
    /// child skips what was left unread and moves past the element's end.
    /// </summary>
    public class ReadContext : IDisposable
    {
        readonly ReadContext _parent;
        readonly Dictionary<Type, object> _data = new Dictionary<Type, object>();
        readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();
        readonly PackagePart _part;
        readonly string _namespaceUri;
        XmlReader _reader;
        readonly int _depth = -1;
        readonly bool _isEmpty;
        readonly bool _ownsElement;

        /// <summary>
        /// Intializes the context.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        /// <param name="part">The package part serving as the parent of the reader.</param>
        /// <param name="namespaceUri">The namespace URI.</param>
        public ReadContext(XmlReader reader, PackagePart part, string namespaceUri)
        {
            _reader = reader;
            _part = part;
            _namespaceUri = namespaceUri;
        }

        /// <summary>
        /// Reads a document whose elements are in no namespace.
        /// </summary>
        public ReadContext(XmlReader reader, PackagePart part = null)
            : this(reader, part, null)
        {
        }

        ReadContext(ReadContext parent, string namespaceUri, bool enterElement)
        {
            _parent = parent;
            _reader = parent.Reader;
            _part = parent.Part;
            _namespaceUri = namespaceUri;
            if (!enterElement)
            {
                _depth = parent._depth;
                _isEmpty = parent._isEmpty;
                return;
            }
            _ownsElement = true;
            _depth = _reader.Depth;
            _isEmpty = _reader.IsEmptyElement;
            if (_reader.MoveToFirstAttribute())
            {
                do
                {
                    if (_reader.NamespaceURI == "http://www.w3.org/2000/xmlns/")
                        continue;
                    var key = _reader.NamespaceURI.Length == 0 ? _reader.LocalName : "{" + _reader.NamespaceURI + "}" + _reader.LocalName;
                    _attributes[key] = _reader.Value;
                } while (_reader.MoveToNextAttribute());
                _reader.MoveToElement();
            }
            _reader.Read();
        }

        public XmlReader Reader
        {
            get { return _reader; }
            protected set { _reader = value; }
        }

        public PackagePart Part
        {
            get { return _part; }
        }

        public string NamespaceUri
        {
            get { return _namespaceUri; }
        }

        /// <summary>
        /// The local name of the next child element, or null at the end of the current element.
        /// </summary>
        public string ReaderLocalName
        {
            get
            {
                if (_isEmpty || Reader.EOF)
                    return null;
                Reader.MoveToContent();
                while (Reader.NodeType == XmlNodeType.Text && Reader.Depth > _depth)
                {
                    Reader.Skip();
                    Reader.MoveToContent();
                }
                if (Reader.NodeType == XmlNodeType.Element && Reader.Depth == _depth + 1)
                    return Reader.LocalName;
                return null;
            }
        }

        bool IsAt(XmlName name)
        {
            if (ReaderLocalName != name.LocalName)
                return false;
            return name.Namespace == null || Reader.NamespaceURI == name.Namespace.NamespaceUri;
        }

        /// <summary>
        /// Enters the element of that name, which must be the next one.
        /// </summary>
        public ReadContext Read(XmlName name)
        {
            if (!IsAt(name))
                throw new XmlException("Expected element " + name + " but found " + (ReaderLocalName ?? "the end of " + Reader.LocalName));
            return new ReadContext(this, Reader.NamespaceURI, true);
        }

        /// <summary>
        /// Enters the element and reads its children in the namespace given.
        /// </summary>
        public ReadContext ReadAndSwitch(XmlName name, string namespaceUri, bool inheritData)
        {
            if (!IsAt(name))
                throw new XmlException("Expected element " + name);
            return new ReadContext(this, namespaceUri, true);
        }

        /// <summary>
        /// Reads on in another namespace at the same place. The new context sees the data added
        /// to this one and to its parents whatever inheritData says, so data shared by the
        /// readers of a part stays reachable below it.
        /// </summary>
        public ReadContext SwitchNamespace(string namespaceUri, bool inheritData)
        {
            return new ReadContext(this, namespaceUri, false);
        }

        public virtual void Dispose()
        {
            if (!_ownsElement || _isEmpty)
                return;
            while (Reader.ReadState == ReadState.Interactive && !(Reader.NodeType == XmlNodeType.EndElement && Reader.Depth == _depth))
            {
                if (Reader.NodeType == XmlNodeType.Element)
                    Reader.Skip();
                else
                    Reader.Read();
            }
            Reader.Read();
        }

        /// <summary>
        /// Skips the next element when it has that name; such content is known and not kept.
        /// </summary>
        public void WarnIf(XmlName name)
        {
            while (IsAt(name))
            {
                Debug.WriteLine("Warning: element " + name + " is not read and will be lost");
                Reader.Skip();
            }
        }

        #region data shared by the readers of a part
        public T GetData<T>() where T : class
        {
            object o;
            for (var c = this; c != null; c = c._parent)
                if (c._data.TryGetValue(typeof(T), out o))
                    return (T)o;
            return null;
        }

        public void AddData<T>(T data) where T : class
        {
            _data[typeof(T)] = data;
        }
        #endregion

        #region attributes
        public string GetOptionalString(XmlName name)
        {
            string s;
            return _attributes.TryGetValue(name.Key, out s) ? s : null;
        }

        public string GetOptionalString(XmlName name, string defaultValue)
        {
            return GetOptionalString(name) ?? defaultValue;
        }

        public string GetString(XmlName name)
        {
            var s = GetOptionalString(name);
            if (s == null)
                throw new XmlException("Missing attribute " + name);
            return s;
        }

        public bool? GetOptionalBoolean(XmlName name)
        {
            var s = GetOptionalString(name);
            return s == null ? (bool?)null : XmlValues.ParseBoolean(s);
        }

        public bool GetOptionalBoolean(XmlName name, bool defaultValue)
        {
            return GetOptionalBoolean(name) ?? defaultValue;
        }

        public bool GetBoolean(XmlName name)
        {
            return XmlValues.ParseBoolean(GetString(name));
        }

        public int? GetOptionalInteger(XmlName name)
        {
            var s = GetOptionalString(name);
            return s == null ? (int?)null : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public int GetOptionalInteger(XmlName name, int defaultValue)
        {
            return GetOptionalInteger(name) ?? defaultValue;
        }

        public int GetInteger(XmlName name)
        {
            return int.Parse(GetString(name), CultureInfo.InvariantCulture);
        }

        public uint? GetOptionalUInteger(XmlName name)
        {
            var s = GetOptionalString(name);
            return s == null ? (uint?)null : uint.Parse(s, CultureInfo.InvariantCulture);
        }

        public uint GetOptionalUInteger(XmlName name, uint defaultValue)
        {
            return GetOptionalUInteger(name) ?? defaultValue;
        }

        public long GetOptionalInteger64(XmlName name, long defaultValue)
        {
            var s = GetOptionalString(name);
            return s == null ? defaultValue : long.Parse(s, CultureInfo.InvariantCulture);
        }

        public double? GetOptionalDouble(XmlName name)
        {
            var s = GetOptionalString(name);
            return s == null ? (double?)null : XmlValues.ParseDouble(s);
        }

        public double GetOptionalDouble(XmlName name, double defaultValue)
        {
            return GetOptionalDouble(name) ?? defaultValue;
        }

        public double GetDouble(XmlName name)
        {
            return XmlValues.ParseDouble(GetString(name));
        }

        public T? GetOptionalEnum<T>(XmlName name) where T : struct
        {
            var s = GetOptionalString(name);
            return s == null ? (T?)null : XmlValues.ParseEnum<T>(s);
        }

        public T GetOptionalEnum<T>(XmlName name, T defaultValue) where T : struct
        {
            return GetOptionalEnum<T>(name) ?? defaultValue;
        }

        public T GetEnum<T>(XmlName name) where T : struct
        {
            return XmlValues.ParseEnum<T>(GetString(name));
        }
        #endregion

        #region elements
        public string ReadElementString(XmlName name)
        {
            if (!IsAt(name))
                throw new XmlException("Expected element " + name);
            return Reader.ReadElementContentAsString();
        }

        public string ReadOptionalElementString(XmlName name)
        {
            return IsAt(name) ? ReadElementString(name) : null;
        }

        /// <summary>
        /// Makes a T and lets it read its own element, which must come next.
        /// </summary>
        public T ReadElement<T>() where T : IOfficeXmlSerializable, new()
        {
            var t = new T();
            t.ReadXml(this);
            return t;
        }

        public T ReadOptionalElement<T>(XmlName name) where T : class, IOfficeXmlSerializable, new()
        {
            return IsAt(name) ? ReadElement<T>() : null;
        }

        public T ReadElementAs<T>(string name) where T : IOfficeXmlSerializableAs, new()
        {
            var t = new T();
            t.ReadXmlAs(name, this);
            return t;
        }

        public T ReadOptionalElementAs<T>(string name) where T : class, IOfficeXmlSerializableAs, new()
        {
            return IsAt(name) ? ReadElementAs<T>(name) : null;
        }

        /// <summary>
        /// Reads each of the next elements while they have that name.
        /// </summary>
        public List<T> ReadOptionalWhile<T>(XmlName name) where T : IOfficeXmlSerializable, new()
        {
            var result = new List<T>();
            while (IsAt(name))
                result.Add(ReadElement<T>());
            return result;
        }

        /// <summary>
        /// Reads a list element holding items of one name: null when the list is absent, so an
        /// absent list and an empty one stay apart.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<T> ReadOptionalCollection<T>(XmlName name, XmlName itemName) where T : IOfficeXmlSerializable, new()
        {
            if (!IsAt(name))
                return null;
            using (var c = Read(name))
                return new System.Collections.ObjectModel.ObservableCollection<T>(c.ReadOptionalWhile<T>(itemName));
        }

        /// <summary>
        /// The attributes are all taken on entering the element, so nothing is left to pass before
        /// the children are read.
        /// </summary>
        public void PassAttributes()
        {
        }

        public int ReadElementIntegerAttribute(XmlName name, string attribute = "val")
        {
            using (var c = Read(name))
                return c.GetInteger(attribute);
        }

        public int? ReadOptionalElementIntegerAttribute(XmlName name, string attribute = "val")
        {
            return IsAt(name) ? ReadElementIntegerAttribute(name, attribute) : (int?)null;
        }

        /// <summary>
        /// An absent element gives the default.
        /// </summary>
        public int ReadOptionalElementIntegerAttribute(XmlName name, int defaultValue)
        {
            return ReadOptionalElementIntegerAttribute(name) ?? defaultValue;
        }

        public uint ReadElementUIntegerAttribute(XmlName name, string attribute = "val")
        {
            using (var c = Read(name))
                return uint.Parse(c.GetString(attribute), CultureInfo.InvariantCulture);
        }

        public uint? ReadOptionalElementUIntegerAttribute(XmlName name, string attribute = "val")
        {
            return IsAt(name) ? ReadElementUIntegerAttribute(name, attribute) : (uint?)null;
        }

        public double? ReadOptionalElementDoubleAttribute(XmlName name, string attribute = "val")
        {
            if (!IsAt(name))
                return null;
            using (var c = Read(name))
                return c.GetDouble(attribute);
        }

        /// <summary>
        /// An absent element gives the default; a present one without its attribute means true.
        /// </summary>
        public bool ReadOptionalElementBooleanAttribute(XmlName name, bool defaultValue, string attribute = "val")
        {
            if (!IsAt(name))
                return defaultValue;
            using (var c = Read(name))
                return c.GetOptionalBoolean(attribute, true);
        }

        /// <summary>
        /// Null when the element is absent; a present one without its attribute means true.
        /// </summary>
        public bool? ReadOptionalElementBooleanAttribute(XmlName name)
        {
            return IsAt(name) ? ReadOptionalElementBooleanAttribute(name, true) : (bool?)null;
        }

        public string ReadOptionalElementStringAttribute(XmlName name, string attribute = "val")
        {
            if (!IsAt(name))
                return null;
            using (var c = Read(name))
                return c.GetString(attribute);
        }

        public T? ReadOptionalElementEnumAttribute<T>(XmlName name, string attribute = "val") where T : struct
        {
            if (!IsAt(name))
                return null;
            using (var c = Read(name))
                return c.GetEnum<T>(attribute);
        }
        #endregion

        /// <summary>
        /// Reads the bytes of the part that the relationship id names, next to this one.
        /// </summary>
        public CachedPart GetInlinePart(string relationshipId)
        {
            var relationship = Part.GetRelationship(relationshipId);
            var uri = PackUriHelper.ResolvePartUri(Part.Uri, relationship.TargetUri);
            var target = Part.Package.GetPart(uri);
            using (var stream = target.GetStream())
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return new CachedPart { Data = memory.ToArray(), Uri = uri, ContentType = target.ContentType, RelationshipType = relationship.RelationshipType };
            }
        }
    }
}
