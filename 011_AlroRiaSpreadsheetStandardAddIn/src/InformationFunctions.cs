/*
 * Spreadsheet information functions that the add-in host calls through the AddInFunctions
 * attribute. Each static method either inspects the type or error kind of its argument, or passes
 * a query on to the calling cell or worksheet. Parameter attributes such as CellContext,
 * WorksheetContext, AccessCellValue and NoCellAccess control what the host passes in, so some
 * methods receive cell or worksheet objects instead of plain values. Errors are Error instances.
 * Error_Type and NA answer with the shared N/A error, and Type throws for value kinds it does not
 * classify.
 */
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.StandardAddIn;
using System;

namespace AlroRia.Spreadsheet.StandardAddIn
{
    [AddInFunctions]
    public static class InformationFunctions
    {
        /// <summary>
        /// When reference is omitted, the host supplies null, and the query then runs against the
        /// cell that holds the formula.
        /// </summary>
        public static object Cell([CellContext] ICell context, string info_type,
            [AcceptsRangeFirstCell][Optional(null)]ICell reference)
        {
            if (reference == null)
                reference = context;

            return reference.Info(info_type);
        }

        [AddInFunction(Name = "ERROR.TYPE")]
        public static object Error_Type(object value)
        {
            Error error = value as Error;
            if (error != null)
            {
                // Maps the seven handled error kinds to the codes 1 to 7; for example, a
                // divide-by-zero error gives 2.
                switch (error.Type)
                {
                    case ErrorType.Null:
                        return 1;
                    case ErrorType.Divide0:
                        return 2;
                    case ErrorType.Value:
                        return 3;
                    case ErrorType.Reference:
                        return 4;
                    case ErrorType.Name:
                        return 5;
                    case ErrorType.Number:
                        return 6;
                    case ErrorType.Na:
                        return 7;

                }
            }

            // Reached for non-error values and for any error kind not listed above.
            return Errors.NaError;
        }

        public static object Info([WorksheetContext] IWorksheet worksheet, string type_text)
        {
            return worksheet.Info(type_text);
        }

        public static bool IsBlank([AccessCellValue(Force = true, AcceptNull = true)] object s)
        {
            // Only null counts as blank; any other value, even zero or false, gives false.
            return s == null;
        }

        public static bool IsErr(params object[] value)
        {
            // Any argument count other than one returns true before any item is checked.
            if (value.Length != 1)
                return true;

            foreach (object item in value)
            {
                // An error of any kind except N/A counts; a single non-error or an N/A error gives
                // false.
                if (item is Error)
                {
                    Error error = (Error)item;
                    if (error.Type != ErrorType.Na)
                        return true;
                }
            }

            return false;
        }

        public static bool IsError(object value)
        {
            // A cell is first replaced by its value, so an error stored in a referenced cell is
            // seen.
            if (value is ICell)
                value = ((ICell)value).Value;

            // For arrays, one error element anywhere is enough; an array with none falls through
            // to the final Error test.
            if (value is IArray)
            {
                IArray array = (IArray)value;
                foreach (object item in array)
                    if (item is Error)
                        return true;
            }

            return value is Error;
        }

        public static bool IsLogical(object s)
        {
            return s is bool;
        }

        public static bool IsNa(object s)
        {
            Error error = s as Error;
            if (error == null)
                return false;

            return error.Type == ErrorType.Na;
        }

        public static bool IsNonText(object value)
        {
            return !IsText(value);
        }

        public static bool IsNumber(object s)
        {
            // Dates count as numbers alongside doubles; boxed int and other numeric types do not.
            return s is double || s is DateTime;
        }

        public static bool IsRef([NoCellAccess]object value)
        {
            // True only for cell or range objects; any plain value gives false.
            return value is ICell || value is IRange;
        }

        public static bool IsText(object value)
        {
            return value is string;
        }

        public static object N([WorksheetContext] IWorksheet worksheet, object s)
        {
            // Numbers pass unchanged, dates become the double the worksheet converts them to,
            // booleans become 1 or 0, errors pass through, and text or any other value gives 0.
            if (s is double)
                return s;
            else if (s is DateTime)
                return worksheet.ChangeType<double>((DateTime)s);
            else if (s is bool)
            {
                bool b = (bool)s;
                // The 1 and 0 here come back as boxed int, not double.
                if (b)
                    return 1;
                return 0;
            }
            else if (s is Error)
                return s;

            return 0;
        }

        public static Error NA()
        {
            return Errors.NaError;
        }

        public static int Type([AccessCellValue(Force = true)] object value)
        {
            // After a cell is unwrapped, codes follow the kind of value: null, numbers and dates
            // 1, text 2, boolean 4, error 16, arrays 64; for example, TRUE gives 4.
            if (value is ICell)
                value = ((ICell)value).Value;

            if (value == null)
                return 1;
            else if (value is double || value is DateTime)
                return 1;
            else if (value is string)
                return 2;
            else if (value is bool)
                return 4;
            else if (value is Error)
                return 16;
            else if ((value is IArray) || (value is Array))
                return 64;

            // Any other value type ends here with an exception rather than a code.
            throw new NotSupportedException();
        }
    }
}
