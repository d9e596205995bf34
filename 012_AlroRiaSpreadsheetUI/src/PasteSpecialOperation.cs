/*
 * Settings for a paste special: whether to transpose and which RangeFunction to apply.
 * GetTargetRange works out where the paste lands, anchored at the active cell.
 */
using System.ComponentModel;
using System;

namespace AlroRia.Spreadsheet.UI
{
    class PasteSpecialOperation : INotifyPropertyChanged
    {
        bool _transpose;
        RangeFunction _rangeFunction;

        /// <summary>
        /// Without an argument, the operation uses RangeFunctions.ApplyAll.
        /// </summary>
        public PasteSpecialOperation()
            : this(RangeFunctions.ApplyAll)
        { }

        public PasteSpecialOperation(RangeFunction rangeFunction)
        {
            _rangeFunction = rangeFunction;
        }

        public bool Transpose
        {
            get { return _transpose; }
            set { _transpose = value; }
        }

        public RangeFunction RangeFunction
        {
            get { return _rangeFunction; }
            set { _rangeFunction = value; }
        }

        public CellsRange GetTargetRange(Range r, Worksheet worksheet)
        {
            // The source range's address offset gives the size of the target.
            CellRelativeAddress targetOffset = r.Address.Offset;
            if (Transpose)
                targetOffset = new CellRelativeAddress(targetOffset.Column, targetOffset.Row);

            // The target runs from the active cell to the active cell plus the offset, so a source
            // offset of two rows and three columns spans that far from the active cell.
            return CellsRange.Create(worksheet, 
                new RangeAddress(worksheet.ActiveCell.Address, worksheet.ActiveCell.Address + targetOffset));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
