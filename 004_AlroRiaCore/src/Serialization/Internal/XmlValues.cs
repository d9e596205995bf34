/*
 * Static helpers that ReadContext uses to turn attribute text into booleans, doubles and enums,
 * plus the matching conversions back to text. Text that cannot be read throws.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace AlroRia.Core.Serialization.Internal
{
    /// <summary>
    /// Converts attribute text to values and back: booleans in their XML forms, numbers in the
    /// invariant culture, and enums by their [XmlEnum] name where they have one.
    /// </summary>
    public static class XmlValues
    {
        public static bool ParseBoolean(string s)
        {
            // The text is trimmed and lower-cased first, so " TRUE " and "On" are accepted; any
            // other text throws FormatException.
            switch (s.Trim().ToLowerInvariant())
            {
                case "1":
                case "true":
                case "t":
                case "on":
                    return true;
                case "0":
                case "false":
                case "f":
                case "off":
                    return false;
                default:
                    throw new FormatException("Not a boolean: " + s);
            }
        }

        public static string BooleanToString(bool b, bool isOpenXml)
        {
            // The Open XML form is 1 or 0; the other form is t or f.
            if (isOpenXml)
                return b ? "1" : "0";
            return b ? "t" : "f";
        }

        public static double ParseDouble(string s)
        {
            // XmlConvert does not depend on the culture and accepts INF, -INF and NaN.
            return XmlConvert.ToDouble(s);
        }

        public static string DoubleToString(double d)
        {
            // "R" yields text that parses back to the same double.
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        public static T ParseEnum<T>(string s) where T : struct
        {
            // Each public static field is one enum member. A match on its [XmlEnum] name, or on
            // its exact member name, wins first; after that Enum.Parse tries the member names
            // ignoring case and throws if none fits.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (GetName(field) == s)
                    return (T)field.GetValue(null);
            return (T)Enum.Parse(typeof(T), s, true);
        }

        public static string EnumToString<T>(T value) where T : struct
        {
            // A value that has no member of its own, such as combined flags or an undefined
            // number, has no field, so its ToString text is written as it is.
            var field = typeof(T).GetField(value.ToString());
            return field == null ? value.ToString() : GetName(field);
        }

        static string GetName(FieldInfo field)
        {
            var attribute = (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
            // An [XmlEnum] attribute without a Name falls back to the member name.
            return attribute != null && attribute.Name != null ? attribute.Name : field.Name;
        }
    }
}
