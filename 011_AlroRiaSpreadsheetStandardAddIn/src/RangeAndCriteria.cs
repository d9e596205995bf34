/*
 * Pairs a criteria range with a value range and yields the value cells whose counterpart in the
 * criteria range matches a criterion. The constructor stores the row and column offset between the
 * top-left cells of the two ranges. GetMaches walks the non-empty value cells and steps back by
 * that offset to find each cell to test. GetDoubleMatches builds on GetMaches and turns each
 * matching value into a double, or skips it.
 */
namespace AlroRia.Spreadsheet.StandardAddIn
{
    using System;
    using System.Collections.Generic;

    using AlroRia.Spreadsheet.Extensibility;

    internal class RangeAndCriteria
    {
        private readonly Criteria _criteria;

        private readonly IRange _range;

        private CellRelativeAddress relativeAddress;

        private IRange _targetRange;

        public RangeAndCriteria(IWorkbook workbook, IRange range, object criteria, IRange valueRange)
        {
            _range = range;
            _criteria = new Criteria(workbook, criteria);
            _targetRange = valueRange;

            // Example: range starting at row 2, column 1 and valueRange at row 2, column 3 give an
            // offset of 0 rows and 2 columns.
            this.relativeAddress = new CellRelativeAddress { Row = valueRange.RowIndex - range.RowIndex, Column = valueRange.ColumnIndex - range.ColumnIndex };
        }

        public IEnumerable<ICell> GetMaches()
        {
            // Only non-empty cells of the value range are visited, so an empty value cell never
            // yields, even when its criteria cell matches.
            foreach (ICell cell in _targetRange.GetNonEmptyCells())
            {
                ICell targetCell = cell;
                // Indexes from the target cell with the negated offset to reach the criteria cell
                // in the same relative position.
                ICell criteriaCell = targetCell.ToRange()[-this.relativeAddress.Row, -this.relativeAddress.Column];
                if (_criteria.Matches(criteriaCell.Value))
                {
                    yield return targetCell;
                }
            }
        }

        public IEnumerable<double> GetDoubleMatches()
        {
            IParameterConverter doubleConverter = CompositeArgumentConverter.ToDoubleConverter();

            foreach (ICell av in GetMaches())
            {
                object value = av.Value;
                double? avIsDouble = null;
                if (value is double)
                {
                    avIsDouble = (double)value;
                }

                var conversionData = new ConversionData(_range.Worksheet.Workbook, _range.Worksheet, value, typeof(double));
                // A successful conversion that carries an error aborts the whole enumeration with
                // ErrorException; a failed conversion leaves only a raw double, so other values
                // are skipped.
                doubleConverter.Convert(conversionData);
                if (conversionData.Successful)
                {
                    if (conversionData.Error != null)
                    {
                        throw new ErrorException(conversionData.Error);
                    }

                    avIsDouble = (double)conversionData.Result;
                }

                if (avIsDouble.HasValue)
                {
                    yield return avIsDouble.Value;
                }
            }
        }
    }
}
