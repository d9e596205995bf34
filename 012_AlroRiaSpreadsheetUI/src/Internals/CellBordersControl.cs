/*
 * Draws the borders of a worksheet pane in WPF: first the borders set on whole columns and rows,
 * then the borders of individual cells. Pens are cached by border color and style, and the cache
 * is cleared whenever the theme's color scheme changes. When the pane is a WorksheetPane, cells
 * come from a lazily built CellsWindowView that keeps only cells with Borders. That view is
 * dropped when the pane changes, when the worksheet reports a border or background change, or when
 * the control unloads, and the next render builds it again. IsRenderProperty decides which
 * property changes require a redraw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlroRia.Drawing.UI;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
    public class CellBordersControl : CellControl
    {
        public CellBordersControl()
        {
            // Disposing the view on unload stops it from outliving the control; the View getter
            // rebuilds it if the control renders again.
            this.Unloaded += CellBordersControlUnloaded;
        }

        /// <summary>
        /// The color scheme the current pen cache was built for; OnRender compares it by reference.
        /// </summary>
        private ColorScheme _previousScheme;
        private CellsWindowView _view;
        /// <summary>
        /// Built on first access from the pane's window. The cast to WorksheetPane assumes the
        /// caller has already checked the pane type, as GetCells does.
        /// </summary>
        private CellsWindowView View
        {
            get
            {
                if (_view == null)
                    _view = new CellsWindowView(((WorksheetPane)WorksheetPane).Window, (Cell c) => c.Borders != null);
                return _view;
            }
        }

        internal override void OnWorksheetPaneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var old = (IWorksheetFragment)e.OldValue;
            var value = (IWorksheetFragment)e.NewValue;
            // Moves the subscription from the old worksheet to the new one, so only the current
            // worksheet can invalidate this control.
            if (old != null)
                old.Worksheet.CellBordersOrBackgroundChanged -= Worksheet_BordersChanged;
            if (value != null)
                value.Worksheet.CellBordersOrBackgroundChanged += Worksheet_BordersChanged;

            base.OnWorksheetPaneChanged(d, e);
            // The cached view was built from the old pane's window, so it must not be reused.
            DisposeView();
        }

        private void DisposeView()
        {
            if (_view != null)
                _view.Dispose();
            // Clearing the field makes DisposeView harmless to call repeatedly and lets View
            // rebuild lazily.
            _view = null;
        }

        private void Worksheet_BordersChanged(object sender, EventArgs e)
        {
            // The view's filter was applied to the old set of bordered cells, so it is discarded
            // before the redraw is requested.
            DisposeView();
            InvalidateSelf(null);
        }

        private void CellBordersControlUnloaded(object sender, RoutedEventArgs e)
        {
            DisposeView();
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            var theme = DrawingElement.GetTheme(this);
            ColorScheme colorScheme = null;
            if (theme != null)
                colorScheme = theme.ColorScheme;
            // A null theme gives a null scheme. Cached pens hold colors resolved against the
            // previous scheme, so a new scheme needs a fresh cache.
            if (_previousScheme != colorScheme)
            {
                _previousScheme = colorScheme;
                _pens = new Dictionary<Pair<SpreadsheetColor, BorderStyle>, Pen>();
            }

            // Row and column borders are drawn first, so borders drawn later for individual cells
            // end up on top wherever they overlap.
            RenderRowColumnBorders(drawingContext, colorScheme);
            RenderCellBorders(drawingContext, colorScheme);
        }

        private void RenderCellBorders(DrawingContext drawingContext, ColorScheme colorScheme)
        {
            Borders borders;
            // The filter is on ActualBorders, while the view keeps cells by Borders, so a cell
            // must pass both to be drawn here.
            foreach (var cell in GetCells().Where(c => c.ActualBorders != null).Where(c => c.IsVisible))
            {
                borders = cell.ActualBorders;
                Debug.Assert(!cell.IsDeleted);
                Debug.Assert(borders != null);
                var relRect = GetRelativeRect(cell);
                BorderDrawer.DrawBorders(drawingContext, borders, relRect, colorScheme, getPen);
            }
        }

        protected override IEnumerable<Cell> GetCells()
        {
            if (WorksheetPane is WorksheetPane)
                return View.GetCells();
            else
                return base.GetCells();
        }

        private void RenderRowColumnBorders(System.Windows.Media.DrawingContext drawingContext, ColorScheme colorScheme)
        {
            if (WorksheetPane == null)
                return;
            Borders borders;
            Row row;
            Column column;

            Cell cell;
            //render column borders
            foreach (var _column in WorksheetPane.GetColumns().Where(c => c.ActualWidth > 0 && c.IsVisible && c.Borders != null))
            {
                column = _column;
                borders = column.Borders;
                BorderDrawer.DrawBorders(drawingContext, borders, GetRect(column), colorScheme, getPen);
                // Besides the column's own rectangle, each row position in this column gets the
                // column's borders, unless its cell has its own Borders. Those cells are drawn in
                // RenderCellBorders instead.
                if (borders.Bottom != null || borders.Top != null) //only do if we might need to draw a border
                    foreach (var _row in WorksheetPane.GetRows())
                    {
                        row = _row;
                        // A null result means no cell object exists at this position, so the
                        // rectangle is computed from the address instead.
                        cell = Worksheet.GetNonVolatileCell(row.Index, column.Index);
                        if (cell != null)
                        {
                            if (cell.Borders == null)
                                BorderDrawer.DrawBorders(drawingContext, borders, GetRelativeRect(cell), colorScheme, getPen);
                        }
                        else
                            BorderDrawer.DrawBorders(drawingContext, borders, GetRect(new CellAddress(row.Index, column.Index)), colorScheme, getPen);
                    }
            }

            //render row borders
            foreach (var _row in WorksheetPane.GetRows().Where(row => row.IsVisible && row.ActualHeight > 0 && row.Borders != null))
            {
                row = _row;
                borders = row.Borders;
                BorderDrawer.DrawBorders(drawingContext, borders, GetRect(row), colorScheme, getPen);
                // Same pattern as the column loop: every column position in this row gets the
                // row's borders, except cells that carry their own Borders.
                if (borders.Left != null || borders.Right != null) //only do if we might need to draw a border
                    foreach (var _column in WorksheetPane.GetColumns())
                    {
                        column = _column;
                        cell = Worksheet.GetNonVolatileCell(row.Index, column.Index);
                        if (cell != null)
                        {
                            if (cell.Borders == null)
                                BorderDrawer.DrawBorders(drawingContext, borders, GetRelativeRect(cell), colorScheme, getPen);
                        }
                        else
                            BorderDrawer.DrawBorders(drawingContext, borders, GetRect(new CellAddress(row.Index, column.Index)), colorScheme, getPen);
                    }
            }
        }

        //cache pens
        private Pen getPen(Border border, ColorScheme colorScheme)
        {
            Pen pen;
            // The key is only (Color, Style); the color scheme is not part of it, which is why
            // OnRender clears the cache when the scheme changes.
            if (_pens.TryGetValue(new Pair<SpreadsheetColor, BorderStyle>(border.Color, border.Style), out pen))
                return pen;
            pen = new Pen(new SolidColorBrush(border.GetWPFColor(colorScheme)), BorderStyleToThicknessConverter.StyleToThickness(border.Style))
            {
                DashStyle = BorderStyleToDashConverter.StyleToDash(border.Style),
                EndLineCap = PenLineCap.Square,
                StartLineCap = PenLineCap.Square,
                DashCap = PenLineCap.Flat
            };
            // A frozen pen cannot be modified, so one instance can be reused across renders.
            if (pen.CanFreeze)
                pen.Freeze();
            // Reached only after TryGetValue missed, so Add never meets a duplicate key.
            _pens.Add(new Pair<SpreadsheetColor, BorderStyle>(border.Color, border.Style), pen);
            return pen;
        }

        /// <summary>
        /// Initialized here because OnRender only replaces the cache when the scheme changes. With
        /// a null scheme on the first render, this instance is the one used.
        /// </summary>
        private Dictionary<Pair<SpreadsheetColor, BorderStyle>, Pen> _pens = new Dictionary<Pair<SpreadsheetColor, BorderStyle>, Pen>();

        protected override bool IsRenderProperty(string name)
        {
            // Size, border, visibility and differential-style changes trigger a redraw. The second
            // group of names is known not to affect borders.
            switch (name)
            {
                case "Width":
                case "ActualWidth":
                case "Height":
                case "ActualHeight":

                case "ActualBorders":
                case "Borders":
                case "IsVisible":
                case "DifferentialStyleRecord":
                    return true;
                //define properties that do not affect 
                case "ColorScale":
                case "DataBar":
                case "ActualFontWeight":
                case "ActualFontStyle":
                case "ActualFontUnderline":
                case "Indentation":
                case "CanOverflow":
                case "FormattedValue":
                case "FormulaFormattedValue":
                case "Value":
                case "FontUnderline":
                case "FontFamily":
                case "ActualFontSize":
                case "FontSize":
                case "Foreground":
                case "ActualForeground":
                case "Format":
                case "VerticalAlignment":
                case "HorizontalAlignment":
                case "TextAlignment":
                case "TextWrapping":
                case "FontWeight":
                case "FontStyle":
                case "Background":
                case "ActualBackground":
                case "IsSelected":
                case "Formula":
                case "LocalizedFormula":
                case "ArrayFormulaRange":
                case "Row":
                case "Column":
                case "Index":
                case "IsLocked":
                case "Comment":
                case "Offset":
                    return false;
                default:
                    // An unlisted name is written to debug output and treated as not affecting
                    // rendering, so a new border-related property must be added above or it will
                    // not redraw.
                    System.Diagnostics.Debug.WriteLine(string.Format("unhandled property {0} in {1}", name, this.GetType()));
                    return false;
            }
        }
    }
}
