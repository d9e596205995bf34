/*
 * Stores a context and a saved position. Dispose writes that position back to the context's
 * Position, so a using block can move the position and restore it afterwards.
 */
using System;
using AlroRia.Spreadsheet.Formats.Biff;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    class MovedContext : IDisposable
    {
        private readonly BiffWriterWorkbookContext _parentContext;
        private readonly long _originalPosition;

        public MovedContext(BiffWriterWorkbookContext parentContext, long originalPosition)
        {
            _parentContext = parentContext;
            _originalPosition = originalPosition;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _parentContext.Position = _originalPosition;
        }

        #endregion
    }
}
