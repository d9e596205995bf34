using System.Linq;
using System.Text;
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Puts a copied range on the system clipboard as tab-separated text, for other programs,
    /// together with its address. The range counts as copied only while that address is still
    /// on the clipboard: once another program copies something, pasting takes its data instead.
    /// </summary>
    internal class WindowsClipboard : ClipboardBase
    {
        private Range _range;

        internal override void SetRange(Range selection)
        {
            _range = selection;
            // Only cells holding something are read, so whole rows or columns stay cheap; the
            // gaps between them become empty fields and lines.
            var text = new StringBuilder();
            CellAddress topLeft = selection.Address.TopLeft;
            int lastRow = topLeft.Row;
            foreach (var row in selection.GetNonEmptyCells().Where(c => !c.IsEmpty).GroupBy(c => c.Address.Row).OrderBy(g => g.Key))
            {
                for (; lastRow < row.Key; lastRow++)
                    text.Append("\r\n");
                var cells = row.ToDictionary(c => c.Address.Column);
                text.Append(string.Join("\t", Enumerable.Range(topLeft.Column, cells.Keys.Max() - topLeft.Column + 1)
                    .Select(column => cells.ContainsKey(column) ? cells[column].Text : "")));
            }
            var data = new DataObject(DataFormats.UnicodeText, text.ToString());
            data.SetData(DragDropFormats.SpreadsheetSelection, selection.FullLabel);
            Clipboard.SetDataObject(data);
        }

        internal override Range Copied()
        {
            return Clipboard.ContainsData(DragDropFormats.SpreadsheetSelection) ? _range : null;
        }

        internal override void SetSelectionAddress(string address)
        {
            Clipboard.SetData(DragDropFormats.SpreadsheetSelection, address);
        }
    }
}
