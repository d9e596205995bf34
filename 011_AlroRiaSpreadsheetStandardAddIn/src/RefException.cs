/*
 * Parameterless exception type derived from ApplicationException, carrying no data of its own.
 */
namespace AlroRia.Spreadsheet.StandardAddIn
{
    using System;

    using AlroRia.Spreadsheet.Extensibility;

    internal class RefException : ApplicationException
    {
        public RefException()
        {
        }
    }
}
