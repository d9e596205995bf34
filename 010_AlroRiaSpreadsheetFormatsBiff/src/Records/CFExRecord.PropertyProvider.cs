/*
 * Looks up the extended formatting properties of a CFEx record by type and adds new ones to its
 * differential format.
 */
using System.IO;
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Internals;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Core;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    partial class CFExRecord : IPropertyProvider
    {
        /// <summary>
        /// Scans Properties in order and returns the first value whose extType matches, cast to T;
        /// with no match it returns null.
        /// </summary>
        public T GetPropertyValue<T>(ExtPropType type) where T : ExtPropValueBase
        {
            foreach (var prop in this.Properties)
            {
                if (prop.extType == type)
                    return (T) prop.value;
            }
            return default(T);
        }

        private void AddProperty(ExtPropType type, SpreadsheetColor backgroundColor)
        {
            rgbContent.dxf.AddProperty(ExtProp.Create(type, backgroundColor));
        }
    }
}
