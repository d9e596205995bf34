/*
 * Edits border settings for the format dialog, starting from the top-left cell's borders. Each
 * side setter builds a new Borders with that side replaced, and assigning Borders notifies and
 * marks the formatter dirty. ApplyOverride then hands the result to the selection through
 * ChangeFormatting.
 */
using System;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Holds the borders of the format dialog, starting from those of the range's first cell.
    /// </summary>
    internal class BordersFormatter : FormatterBase
    {
        private Borders _borders;

        public BordersFormatter(Range range)
        {
            _borders = range.TopLeftCell.Borders;
        }

        public Borders Borders
        {
            get { return _borders; }
            set
            {
                _borders = value;
                notifyPropertyChanged("Borders");
                SetDirty();
            }
        }

        /// <summary>
        /// The line of each side as the dialog sets it; each change makes new borders, None
        /// leaving the side without border.
        /// </summary>
        public BorderStyle Left { get { return GetStyle(b => b.Left); } set { ChangeBorders(b => b.Left = ToBorder(value)); } }
        public BorderStyle Top { get { return GetStyle(b => b.Top); } set { ChangeBorders(b => b.Top = ToBorder(value)); } }
        public BorderStyle Right { get { return GetStyle(b => b.Right); } set { ChangeBorders(b => b.Right = ToBorder(value)); } }
        public BorderStyle Bottom { get { return GetStyle(b => b.Bottom); } set { ChangeBorders(b => b.Bottom = ToBorder(value)); } }

        /// <summary>
        /// A missing Borders object and a missing side both read as None, so the dialog shows no
        /// line for either.
        /// </summary>
        private BorderStyle GetStyle(Func<Borders, Border> side)
        {
            Border border = _borders != null ? side(_borders) : null;
            return border != null ? border.Style : BorderStyle.None;
        }

        private static Border ToBorder(BorderStyle style)
        {
            return style == BorderStyle.None ? null : Border.Create(style);
        }

        /// <summary>
        /// Copies all seven sides into a new Borders before applying the change, so the object read
        /// from the top-left cell is never modified in place. The new object then goes through the
        /// Borders setter to notify and mark dirty.
        /// </summary>
        private void ChangeBorders(Action<Borders> change)
        {
            Borders old = _borders ?? new Borders();
            var borders = new Borders { Left = old.Left, Right = old.Right, Top = old.Top, Bottom = old.Bottom,
                Diagonal = old.Diagonal, DiagonalDown = old.DiagonalDown, DiagonalUp = old.DiagonalUp };
            change(borders);
            Borders = borders;
        }

        protected override void ApplyOverride(Range selection)
        {
            selection.ChangeFormatting(r => r.Borders = Borders);
        }
    }
}
