using System;
using System.Collections.Generic;

namespace AlroRia.Vml
{
    /// <summary>
    /// Helpers for reading lists of child elements.
    /// </summary>
    internal static class ReadHelper
    {
        /// <summary>
        /// Calls read until it returns null and yields each item it returned before that.
        /// </summary>
        public static IEnumerable<T> ReadMany<T>(Func<T> read) where T : class
        {
            for (T item = read(); item != null; item = read())
                yield return item;
        }
    }
}
