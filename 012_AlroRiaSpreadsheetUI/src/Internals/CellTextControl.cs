using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;

namespace AlroRia.Spreadsheet.UI.Internals
{
    /// <summary>
    /// Draws the cells a pane shows: the gridlines (as ShowGridLines says), each cell's fill shown
    /// (Cell.ActualBackground) through FillPainter and its data bar, the borders as
    /// CellBordersControl draws them, and the values (and comment markers), each through
    /// TempDrawingHelper.RenderCell.
    /// </summary>
    internal class CellTextControl : CellBordersControl
    {
        public static readonly DependencyProperty ShowGridLinesProperty = DependencyProperty.Register("ShowGridLines", typeof(bool), typeof(CellTextControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool ShowGridLines
        {
            get { return (bool)GetValue(ShowGridLinesProperty); }
            set { SetValue(ShowGridLinesProperty, value); }
        }

        /// <summary>
        /// Every cell kept in the pane's window, of which the borders drawn are those that have some,
        /// and the cells of the tables in it, made where empty, as they take their style's fill and
        /// borders.
        /// </summary>
        protected override IEnumerable<Cell> GetCells()
        {
            if (WorksheetPane == null)
                return Enumerable.Empty<Cell>();
            var tables = Worksheet.Tables.Select(t => t.Range.Address).ToList();
            var tableCells = (from row in WorksheetPane.GetRows() from column in WorksheetPane.GetColumns()
                              where tables.Any(t => t.Contains(new CellAddress(row.Index, column.Index)))
                              select Worksheet[row.Index, column.Index]).ToList();
            return WorksheetPane.GetCells().Union(tableCells);
        }

        /// <summary>
        /// Fills, borders and layout changes redraw through CellBordersControl; values and comments
        /// here.
        /// </summary>
        internal override void OnWorksheetPaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var old = (IWorksheetFragment)e.OldValue;
            var value = (IWorksheetFragment)e.NewValue;
            if (old != null)
                old.Worksheet.CellContentChanged -= Worksheet_CellContentChanged;
            if (value != null)
                value.Worksheet.CellContentChanged += Worksheet_CellContentChanged;
            base.OnWorksheetPaneChanged(d, e);
        }

        private void Worksheet_CellContentChanged(object sender, EventArgs e)
        {
            InvalidateSelf(null);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (WorksheetPane == null)
                return;
            if (ShowGridLines)
            {
                var pen = new Pen((Brush)TryFindResource(SpreadsheetBrushes.GridLineBrushKey), 1);
                foreach (var column in WorksheetPane.GetColumns())
                    drawingContext.DrawLine(pen, GetRect(column).TopRight, GetRect(column).BottomRight);
                foreach (var row in WorksheetPane.GetRows())
                    drawingContext.DrawLine(pen, GetRect(row).BottomLeft, GetRect(row).BottomRight);
            }
            var cells = GetCells().Where(c => !c.IsDeleted).ToList();
            var fillPainter = new FillPainter(this, drawingContext, Worksheet.Workbook.ColorScheme, ColorMode.Normal);
            foreach (var cell in cells)
            {
                var rect = GetRelativeRect(cell);
                fillPainter.DrawRectangle(cell.ActualBackground, rect);
                var bar = cell.DataBar;
                if (bar.First != null)
                    drawingContext.DrawRectangle(ColorToBrushConverter.GetBrush(bar.First.Color, Worksheet.Workbook.ColorScheme), null,
                        new Rect(rect.Left + 1, rect.Top + 2, Math.Max(0, rect.Width - 2) * bar.Second, Math.Max(0, rect.Height - 4)));
            }
            base.OnRender(drawingContext);
            foreach (var cell in cells.Where(c => c.Value != null || c.Comment != null))
                TempDrawingHelper.RenderCell(drawingContext, Arrange(cell), GetTextInformation, ColorMode.Normal, GetRelativeRect);
        }

        /// <summary>
        /// The cell's rectangle, and the span its text may run over: rightwards across empty
        /// cells, and leftwards too for centred text.
        /// </summary>
        private CellArrangeInfo Arrange(Cell cell)
        {
            var rect = GetRelativeRect(cell);
            double min = rect.Left, max = rect.Right;
            if (cell.CanOverflow)
            {
                int row = cell.Address.Row, last = WorksheetPane.GetColumns().Select(c => c.Index).Max(0);
                for (int c = cell.Address.Column + cell.ColumnSpan; c <= last && IsFree(row, c); c++)
                    max = GetRect(new CellAddress(row, c)).Right;
                var alignment = cell.ActualHorizontalAlignment;
                if (alignment == HorizontalCellAlignment.Center || alignment == HorizontalCellAlignment.CenterContinuous)
                    for (int c = cell.Address.Column - 1; c >= WorksheetPane.Left && IsFree(row, c); c--)
                        min = GetRect(new CellAddress(row, c)).Left;
            }
            return new CellArrangeInfo(cell, rect, new CellArrangeInfo.Span(min, max));
        }

        private bool IsFree(int row, int column)
        {
            var cell = Worksheet.GetNonVolatileCell(row, column);
            return cell == null || cell.Value == null;
        }

        /// <summary>
        /// The cell's value as its format shows it, in its font and colour; a general-format
        /// number gets as many digits as the column is wide in characters, and a number no date
        /// reaches, in a date or time format, its Text.
        /// </summary>
        private static CellTextRenderingInformation GetTextInformation(Cell cell)
        {
            object value = cell.Value;
            double width = cell.Column.ActualCharacterWidth;
            object text;
            if (value is double && (cell.Format == null || cell.Format is GeneralFormat))
                text = AlroRia.Core.Formats.General.GetFormattedValue(value, Math.Max(1, (int)width));
            else if (cell.Format != null && !(value is Error) && !cell.IsBeyondDates)
                text = cell.Format.GetFormattedValue(value);
            else
                text = cell.Text;
            var composite = text as CompositeFormattedValue;
            var repeat = composite == null ? null : composite.Items.OfType<RepeatText>().FirstOrDefault();
            string main = composite == null ? Convert.ToString(text, CultureInfo.CurrentCulture)
                : string.Concat(composite.Items.Where(i => !(i is RepeatText)).Select(i => i.ToString()));
            var formattedText = new FormattedText(main, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, cell.Typeface, cell.ActualFontSizeInPixel,
                ColorToBrushConverter.GetBrush(cell.ActualForeground, cell.Workbook.ColorScheme) ?? Brushes.Black)
            {
                TextAlignment = repeat != null ? TextAlignment.Left : cell.TextAlignment
            };
            if (cell.FontUnderline != UnderlineType.None)
                formattedText.SetTextDecorations(TextDecorations.Underline);
            return new CellTextRenderingInformation(formattedText, width)
            {
                RepeatText = repeat == null ? null : repeat.Text,
                IsSpecial = repeat != null
            };
        }

        protected override bool IsRenderProperty(string name)
        {
            switch (name)
            {
                case "Width":
                case "ActualWidth":
                case "Height":
                case "ActualHeight":
                case "IsVisible":
                case "CharacterWidth":
                case "ActualCharacterWidth":
                    return true;
                default:
                    return false;
            }
        }
    }
}
