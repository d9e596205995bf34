using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Represents the event that is raised when the user selects cells.
    /// </summary>
    public class RangeChangedEventArgs : RoutedEventArgs
    {
        private readonly Range _newRange;
        private Cell _activeCell;

        /// <summary>
        /// At least one of newRange and activeCell must be non-null. Either one left out is filled
        /// in from the other.
        /// </summary>
        internal RangeChangedEventArgs(RoutedEvent evnt, Range newRange, Cell activeCell)
        {
            _newRange = newRange;
            _activeCell = activeCell;
            if (_newRange == null)
                _newRange = activeCell.ToRange();
            else if (activeCell == null)
                _activeCell = newRange.TopLeftCell;

            RoutedEvent = evnt;
        }

        /// <summary>
        /// Gets the new selection.
        /// </summary>
        public Range NewRange
        {
            get { return _newRange; }
        }

        /// <summary>
        /// Gets the newly active cell.
        /// </summary>
        public Cell ActiveCell
        {
            get { return _activeCell; }
        }
    }
}
