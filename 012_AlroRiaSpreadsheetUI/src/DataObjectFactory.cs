/*
 * Wraps one format name and payload in a data object, using WPF's DataObject under full trust and
 * InternalDataObject otherwise; it returns object so callers need neither type.
 */
using System.Windows;
using System.Security;

namespace AlroRia.Spreadsheet.UI
{
    internal class DataObjectFactory
    {
        public static object CreateDataObject(string format, object data)
        {
            if(SecurityHelper.IsFullTrust)
            {
                return new DataObject(format, data);
            }
            else
                return new InternalDataObject(format, data);
        }
    }
}
