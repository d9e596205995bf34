/*
 * Attribute for properties that keeps the column label passed to its constructor in a private
 * field.
 */
using System;

namespace EvriMex.SessionManager.DataLayer
{
    [AttributeUsage(AttributeTargets.Property)]
    public class BigDataTableColumnLabelAttribute : Attribute
    {
        string columnName;
        public BigDataTableColumnLabelAttribute(string strLabel)
        {
            this.columnName = strLabel;
        }

    }
}
