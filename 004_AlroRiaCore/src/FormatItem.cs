/*
 * Base for one piece of a format that turns an IFormattable value into an object.
 */
using AlroRia.Core.Formatting;
using System;
namespace AlroRia.Core
{
    abstract class FormatItem
    {
        public abstract object Format(IFormattable obj);
    }
}
