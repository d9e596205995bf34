/*
 * Scopes a transform on a DrawingContext for a using block: the constructor pushes it and Dispose
 * pops once, so contexts must be disposed exactly once each and in reverse order of creation.
 */
using System;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
    internal class TransformContext : IDisposable
    {
        private readonly DrawingContext _drawingContext;

        public TransformContext(DrawingContext drawingContext, Transform transform)
        {
            _drawingContext = drawingContext;
            _drawingContext.PushTransform(transform);
        }

        public void Dispose()
        {
            _drawingContext.Pop();
        }
    }
}
