/*
 * Collects the six per-aspect formatters used to edit a range's formatting and applies them to a
 * selection as one undoable step. Font, background and protection formatters start from the given
 * formatting record. The borders formatter starts from the range, and the number-format and
 * alignment formatters start fresh. Apply does nothing unless at least one formatter reports a
 * pending change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    internal class RangeFormatter
    {
        private readonly Workbook _workbook;
        private readonly FontFormatter _fontFormatter;
        private BackgroundFormatter _backgroundFormatter;
        private readonly BordersFormatter _bordersFormatter;
        private readonly Internals.ProtectionFormatter _protectionFormatter;
        private AlignmentFormatter _alignmentFormatter;

        private FormatFormatter _FormatFormatter = new FormatFormatter();

        /// <summary>
        /// The range must have a worksheet with a workbook, since the workbook is read from it
        /// here.
        /// </summary>
        public RangeFormatter(FormattingRecord record, Range range)
        {
            _workbook = range.Worksheet.Workbook;
            _protectionFormatter = new Internals.ProtectionFormatter(record);
             _bordersFormatter = new BordersFormatter(range);
              _FormatFormatter = new FormatFormatter();
              _fontFormatter = new FontFormatter(record);
              _backgroundFormatter = new BackgroundFormatter(record);
               _alignmentFormatter = new AlignmentFormatter();
        }
        public AlignmentFormatter AlignmentFormatter
        {
            get
            {
                return _alignmentFormatter;
            }
        }

        public FontFormatter FontFormatter
        {
            get { return _fontFormatter;}
        }
        public BackgroundFormatter BackgroundFormatter
        {
            get { return _backgroundFormatter; }
        }
        public FormatFormatter FormatFormatter
        {
            get { return _FormatFormatter; }
        }

        public BordersFormatter BordersFormatter
        {
            get { return _bordersFormatter; }
        }

        public Internals.ProtectionFormatter ProtectionFormatter
        {
            get { return _protectionFormatter; }
        }

        internal void Apply(Range selection)
        {
            // Check if dirty
            bool dirty = GetFormatters().Any(f => f.IsDirty);
            if (!dirty)
                return;

            // Create undoable operation
            using (UndoUnitScope undo = selection.Worksheet.Workbook.CreateUndoScope(UIStringTable.Format))
            {
                foreach (var formatter in GetFormatters())
                {
                    // Once any formatter is dirty, all six receive the selection, not only the
                    // dirty ones.
                    formatter.Apply(selection);
                }
            }
        }

        private IEnumerable<FormatterBase> GetFormatters()
        {
            // This sequence fixes the order in which Apply runs the formatters: number format
            // first, background last.
            yield return FormatFormatter;
            yield return ProtectionFormatter;
            yield return BordersFormatter;
            yield return AlignmentFormatter;
            yield return FontFormatter;
            yield return BackgroundFormatter;
        }
    }
}
