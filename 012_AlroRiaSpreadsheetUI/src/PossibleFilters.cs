/*
 * Supplies the choices for a filter operator list, starting with an empty-string entry.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.UI
{
    class PossibleFilters
    {
        static public IEnumerable<object> Items
        {
            get
            {
                // The empty-string entry comes first, followed by the six comparison operators in
                // a fixed order.
                yield return "";
                yield return FilterOperator.Equal;
                yield return FilterOperator.NotEqual;
                yield return FilterOperator.LessThan;
                yield return FilterOperator.LessThanOrEqual;
                yield return FilterOperator.GreaterThan;
                yield return FilterOperator.GreaterThanOrEqual;
            }
        }
    }
}
