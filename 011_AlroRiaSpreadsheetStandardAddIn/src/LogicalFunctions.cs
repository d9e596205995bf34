/*
 * Logical spreadsheet functions registered with the add-in host; the class-level attributes let
 * the host convert doubles and nulls to booleans before the call, so numeric arguments can reach
 * If, And and Or as bool values.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.StandardAddIn
{
    [AddInFunctions]
    [AllowDoubleToBooleanConversion]
    [AllowNullToBooleanConversion]
    public static class LogicalFunctions
    {
        public static bool True()
        {
            return true;
        }

        public static bool False()
        {
            return false;
        }

        /// <summary>
        /// An omitted branch defaults to false, so IF with only a condition returns false when that
        /// condition fails.
        /// </summary>
        public static object If([AllowDoubleToBooleanConversion]bool condition,
            [Optional(false)]object ifTrue,
            [Optional(false)]object ifFalse)
        {
            if (condition)
                return ifTrue;
            else
                return ifFalse;
        }

        public static object IfError(object value, object value_if_error)
        {
            if (value is Error)
                return value_if_error;

            return value;
        }

        /// <summary>
        /// An empty argument list yields a #VALUE error; otherwise the first false ends the loop
        /// early.
        /// </summary>
        public static object And([AllowDoubleToBooleanConversion]params bool[] logical)
        {
            if (logical.Length == 0)
                return Errors.ValueError;

            foreach (bool b in logical)
            {
                if (!b)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same empty-list rule as And; the first true wins, so false comes back only when every
        /// argument is false.
        /// </summary>
        public static object Or([AllowDoubleToBooleanConversion]params bool[] logical)
        {
            if (logical.Length == 0)
                return Errors.ValueError;

            foreach (bool b in logical)
            {
                if (b)
                    return true;
            }

            return false;
        }

        public static bool Not(bool logical)
        {
            return !logical;
        }
    }
}
