/*
 * Builds a debug string from an object's instance fields by walking its type and each base type,
 * then formats each field value through Format, which recurses into collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AlroRia.Core.Diagnostics
{
    /// <summary>
    /// Shows an object with its fields for debugging: "Type{a = 1, b = {x,y}}". Fields of base
    /// classes are included; auto-property fields show under the property name.
    /// </summary>
    public static class ObjectFormatter
    {
        public static string ToString(object value, ICollection<string> excludedFields)
        {
            var fields = new List<string>();
            // DeclaredOnly together with the BaseType walk lists each field once, with the fields
            // of the most derived type first.
            for (var type = value.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // A field named "<Count>k__BackingField" becomes "Count", so excludedFields
                    // must hold these cleaned names, not the raw field names.
                    string name = field.Name.Replace("<", "").Replace(">k__BackingField", "");
                    if (!excludedFields.Contains(name))
                        fields.Add(name + " = " + Format(field.GetValue(value)));
                }
            return value.GetType().Name + "{" + string.Join(", ", fields.ToArray()) + "}";
        }

        private static string Format(object value)
        {
            if (value == null)
                return "null";
            // Strings are kept whole even though they enumerate characters; other collections are
            // formatted item by item, and nested collections recurse.
            if (!(value is string) && value is IEnumerable)
                return "{" + string.Join(",", ((IEnumerable)value).Cast<object>().Select(Format).ToArray()) + "}";
            return value.ToString();
        }
    }
}
