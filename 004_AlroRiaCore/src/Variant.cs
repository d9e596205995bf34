/*
 * Reads and writes single typed values as XML elements whose local name gives the type, such as
 * "i4" for int, "lpstr" for string and "r8" for double. ReadItem maps the element the reader is on
 * to a CLR value, and WriteItem picks the element name from the value's runtime type; the names
 * GetTypeName returns match the ReadItem cases, so these values round-trip. A Variant instance
 * wraps one such value in a "variant" element, and Vector reuses the two static methods for its
 * items.
 */
using AlroRia.Core.Serialization;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Globalization;

namespace AlroRia.Core
{
    class Variant : IOfficeXmlSerializable
    {
        public void ReadXml(ReadContext context)
        {
            using (var r = context.Read("variant"))
            {
                // A variant element holds one typed child, which is read into _item.
                _item = ReadItem(r);
            }
        }

        private object _item;

        public void WriteXml(WriteContext context)
        {
            using (var w = context.Write("variant"))
            {
                WriteItem(_item, w);
            }
        }

        public static object ReadItem(ReadContext context)
        {
            // Dispatches on the local name of the current element; each supported branch reads
            // that element's text and parses it as the named type.
            switch (context.ReaderLocalName)
            {
                case "lpstr":
                    return context.ReadElementString(context.ReaderLocalName);
                case "lpwstr":
                    throw new NotImplementedException();
                case "bstr":
                    throw new NotImplementedException();
                case "date":
                    throw new NotImplementedException();
                case "filetime":
                    throw new NotImplementedException();
                case "bool":
                    // Boolean text goes through XmlValues.ParseBoolean, which accepts the
                    // lowercase "true" and "false" that WriteItem produces.
                    return Serialization.Internal.XmlValues.ParseBoolean(context.ReadElementString(context.ReaderLocalName));
                case "i1":
                    return sbyte.Parse(context.ReadElementString(context.ReaderLocalName));
                case "i2":
                    return short.Parse(context.ReadElementString(context.ReaderLocalName));
                case "i4":
                    return int.Parse(context.ReadElementString(context.ReaderLocalName));
                case "i8":
                    return long.Parse(context.ReadElementString(context.ReaderLocalName));
                case "ui1":
                    return byte.Parse(context.ReadElementString(context.ReaderLocalName));
                case "ui2":
                    return ushort.Parse(context.ReadElementString(context.ReaderLocalName));
                case "ui4":
                    return uint.Parse(context.ReadElementString(context.ReaderLocalName));
                case "ui8":
                    return ulong.Parse(context.ReadElementString(context.ReaderLocalName));
                case "r4":
                    // Floating-point values parse with the invariant culture, so "1.5" reads the
                    // same under any locale and matches how WriteItem writes them.
                    return float.Parse(context.ReadElementString(context.ReaderLocalName), CultureInfo.InvariantCulture);
                case "r8":
                    return double.Parse(context.ReadElementString(context.ReaderLocalName), CultureInfo.InvariantCulture);
                case "cy":
                    throw new NotImplementedException();
                case "error":
                    throw new NotImplementedException();
                case "clsid":
                    throw new NotImplementedException();
                case "cf":
                    throw new NotImplementedException();
                // A nested variant element comes back as a Variant object, not as its inner value.
                case "variant":
                    return context.ReadElement<Variant>();
                default:
                    // Any element name not listed throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }

        public static void WriteItem(object o, WriteContext context)
        {
            if (o == null)
                throw new NotImplementedException();
            // Booleans are written as lowercase "true"/"false"; XmlValues.ParseBoolean on the
            // read side accepts those.
            if (o is bool)
            {
                using (var w = context.Write("bool"))
                {
                    w.WriteString(GetXmlBooleanString((bool)o));
                }
                return;
            }
            // float and double, like bool, are handled before GetTypeName, which returns null for
            // them; both are written with the invariant culture.
            if (o is float)
            {
                using (var w = context.Write("r4"))
                {
                    w.WriteString(((float)o).ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                return;
            }
            if (o is double)
            {
                using (var w = context.Write("r8"))
                {
                    w.WriteString(((double)o).ToString(CultureInfo.InvariantCulture.NumberFormat));
                }
                return;
            }
            // Strings and the eight integer types are written with ToString under the element name
            // GetTypeName gives; any other value must serialize itself, as a nested Variant does.
            var type = GetTypeName(o);
            if (type != null)
            {
                using (var w = context.Write(type))
                {
                    w.WriteString(o.ToString());
                }
            }
            else if (o is IOfficeXmlSerializable)
            {
                context.WriteElement((IOfficeXmlSerializable)o);
            }
            else
                throw new NotImplementedException();
        }

        internal static string GetXmlBooleanString(bool o)
        {
            return o ? "true" : "false";
        }

        /// <summary>
        /// Returns null for every type other than string and the eight integer types, such as char
        /// or decimal, which WriteItem then tries as IOfficeXmlSerializable.
        /// </summary>
        static string GetTypeName(object o)
        {
            if (o is string)
                return "lpstr";
            if (o is byte)
            {
                return "ui1";
            }
            if (o is sbyte)
                return "i1";
            if (o is Int16)
                return "i2";
            if (o is UInt16)
                return "ui2";
            if (o is Int32)
                return "i4";
            if (o is UInt32)
                return "ui4";
            if (o is Int64)
                return "i8";
            if (o is UInt64)
                return "ui8";
            return null;
        }
    }
}
