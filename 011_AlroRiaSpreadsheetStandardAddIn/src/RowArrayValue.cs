/*
 * Single-column IArray over a list that is filled from the input once, at construction; the double
 * constructor boxes each number. The indexer reads by row alone, which matches ColumnCount of 1,
 * and enumeration walks the same list in order.
 */
namespace AlroRia.Spreadsheet.StandardAddIn
{
    using System.Collections;
    using System.Collections.Generic;

    internal class RowArrayValue : IArray
    {
        private readonly List<object> _rowObjects;

        public RowArrayValue(IEnumerable<object> rowObjects)
        {
            _rowObjects = new List<object>(rowObjects);
        }

        public RowArrayValue(IEnumerable<double> rowObjects)
        {
            _rowObjects = new List<object>();

            foreach (double d in rowObjects)
            {
                _rowObjects.Add(d);
            }
        }

        #region IArray Members

        public IEnumerator<object> GetEnumerator()
        {
            return _rowObjects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public object this[int row, int column]
        {
            // Column is ignored; a row outside the list throws from List indexing.
            get { return _rowObjects[row]; }
        }

        public int RowCount
        {
            get { return _rowObjects.Count; }
        }

        public int ColumnCount
        {
            get { return 1; }
        }

        #endregion
    }
}
