/*
 * Parses an inline style string of semicolon-separated name:value pairs into a dictionary, lets
 * callers read or replace single entries, and joins the pairs back with semicolons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlroRia.Vml
{
    public class Style
    {
        private readonly Dictionary<string, string> _setters = new Dictionary<string, string>();
        private const char separator = ';';

        /// <summary>
        /// Returns null for null input. Segments that are empty, start with "&amp;#" or have no
        /// colon are skipped. Names are trimmed but values are not, and the first occurrence of a
        /// name wins. Only the text between the first and second colon is kept, so "a:b:c" stores b
        /// under a.
        /// </summary>
        public static Style Parse(string style)
        {
            if (style == null)
                return null;
            Style result = new Style();
            var setters = style.Split(separator);
            foreach (var setter in setters)
            {
                if (String.IsNullOrEmpty(setter))
                    continue;

                if (setter.StartsWith("&#"))
                    continue;

                var pv = setter.Split(':');
                if (pv.Length < 2)
                    continue;
                var pname = pv[0].Trim();
                if (result.Setters.ContainsKey(pname))
                    continue;

                result.Setters.Add(pname, pv[1]);
            }

            return result;
        }

        public Dictionary<string, string> Setters
        {
            get { return _setters; }
        }

        /// <summary>
        /// Writes no trailing separator, so a single entry width=10pt gives "width:10pt".
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            bool needsSeparator = false;
            foreach (KeyValuePair<string, string> kvp in Setters)
            {
                if (needsSeparator)
                    sb.Append(separator);
                needsSeparator = true;
                sb.Append(kvp.Key + ":" + kvp.Value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns null when the key is absent. The key is not trimmed here.
        /// </summary>
        public string GetValue(string key)
        {
            string value;
            if (Setters.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// Removing before adding replaces an existing entry instead of throwing on a duplicate
        /// key. The key is trimmed to match names stored by Parse.
        /// </summary>
        public void SetValue(string key, string value)
        {
            key = key.Trim();
            Setters.Remove(key);
            Setters.Add(key, value);
        }
    }
}
