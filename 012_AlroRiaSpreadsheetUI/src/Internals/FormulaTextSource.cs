/*
 * Presents an edited cell's formula text to the caret and selection handling of its base class,
 * and writes user edits back into the cell. Text reads and writes straight through to the cell, so
 * each edit changes the cell first and then moves the caret. Every Move or Select also passes the
 * current selection bounds to the formula's hot reference. Changes raised by the cell are
 * re-raised here, and a "Formula.Text" change first moves the caret to the end of the formula
 * text. Runs are rebuilt from a fresh FormulaTextRunProvider on each call, and SelectionText cuts
 * the selected slice out of them.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media.TextFormatting;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
    class FormulaTextSource : CellTextSource
    {
        private readonly EditedCell _cell;
        protected readonly TextRunProperties _runProperties;

        /// <summary>
        /// Chains to the main constructor, with run properties built from the same cell and colour
        /// scheme.
        /// </summary>
        public FormulaTextSource(EditedCell cell, ColorScheme colorScheme) : this(cell, colorScheme, new CellTextRunProperties(cell,colorScheme)) { }

        public FormulaTextSource(EditedCell cell, ColorScheme colorScheme, TextRunProperties runProperties)
        {
            _cell = cell;
            cell.PropertyChanged += cell_PropertyChanged;
            Text = cell.Text;
            _runProperties = runProperties;
            // Starts the caret at the end of the existing text, which also sends that position to
            // the hot reference.
            Move(Length);
        }

        /// <summary>
        /// Reads and writes the cell's own text, so setting this rewrites the cell.
        /// </summary>
        internal string Text
        {
            get { return _cell.Text; }
            set { _cell.Text = value; }
        }

        public override int Length
        {
            get { return Text.Length; }
        }

        void cell_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A plain text change is only forwarded; the caret stays where it is.
                case ("Text"):
                    NotifyPropertyChanged(e.PropertyName);
                    return;
                case ("Formula.Text"):
                    // Moves the caret to the end of the new formula text; a formula text of "=A1+"
                    // puts the caret at 4.
                    Move(_cell.Formula.Text.Length);
                    NotifyPropertyChanged(e.PropertyName);
                    return;
            }
        }

        #region Properties

        /// <summary>
        /// Walks the runs with index as each run's start offset and keeps the overlap with
        /// [MinIndex, MaxIndex); for runs "=SUM(", "A1", ")" and a selection of 3 to 6 this gives
        /// "UM" plus "A", which is "UMA".
        /// </summary>
        public override string SelectionText
        {
            get
            {
                var minIndex = MinIndex;
                var maxIndex = MaxIndex;
                if (minIndex == maxIndex)
                    return string.Empty;

                var stringBuilder = new StringBuilder();
                int index = 0;
                foreach (var run in GetRuns())
                {
                    var runLength = run.Length;
                    // Runs that end at or before the selection start add nothing.
                    if (index + runLength <= minIndex)
                    {
                        index += run.Length;
                        continue;
                    }
                    // Once a run starts at or past the selection end, no later run can overlap.
                    if (index >= maxIndex)
                        break;

                    var firstCut = Math.Max(minIndex - index, 0);
                    var lastCut = Math.Min(maxIndex - index, runLength);
                    stringBuilder.Append(run.Text.Substring(firstCut, lastCut - firstCut));

                    index += run.Length;
                    continue;
                }
                return stringBuilder.ToString();
            }
        }

        #endregion

        #region Overridden Methods

        #region Handles User Input

        protected override IEnumerable<CellTextRun> GetRuns()
        {
            var provider = new FormulaTextRunProvider(_cell, _runProperties);
            return provider.GetRuns();
        }

        public override void OnBackspace()
        {
            // While suggested text remains, Backspace only turns suggestions off and leaves the
            // text alone.
            if (!string.IsNullOrEmpty(_cell.SuggestionRemainingText))
            {
                _cell.RefusesSuggestions = true;
                return;
            }
            var minIndex = MinIndex;
            var maxIndex = MaxIndex;
            // With no selection, one character before the caret is removed; at offset 0 the range
            // stays empty and the text is unchanged.
            if (minIndex == maxIndex && minIndex > 0) minIndex--;
            Text = getSubString(string.Empty, minIndex, maxIndex);
            Move(minIndex);
        }

        public override void OnDelete()
        {
            if (!string.IsNullOrEmpty(_cell.SuggestionRemainingText))
            {
                _cell.RefusesSuggestions = true;
                return;
            }
            var minIndex = MinIndex;
            var maxIndex = MaxIndex;
            // With no selection, the character after the caret is removed; at the end of the text
            // the empty range leaves the text unchanged.
            if (minIndex == maxIndex && maxIndex < Text.Length)
            {
                maxIndex++;
                Text = getSubString(string.Empty, minIndex, maxIndex);
                Move(minIndex);
            }
            else
            {
                Text = getSubString(string.Empty, minIndex, maxIndex);
                Move(minIndex);
            }
        }

        /// <summary>
        /// Replaces [firstCut, lastCut) of Text with text; for "=A1+B2", cuts 1 and 3 and "C5" it
        /// returns "=C5+B2".
        /// </summary>
        private string getSubString(string text, int firstCut, int lastCut)
        {
            var newText = Text.Substring(0, firstCut) + text;
            // The tail is appended only when lastCut is short of the end.
            if (Text.Length - lastCut > 0) newText += Text.Substring(lastCut, Text.Length - lastCut);
            return newText;
        }

        public override void OnTextInput(string text)
        {
            Text = getSubString(text, MinIndex, MaxIndex);

            // Passes the span of the inserted text to the hot reference; Move then collapses the
            // caret after it and passes that position as well.
            _cell.Formula.updateHotReference(MinIndex, MinIndex + text.Length);
            Move(MinIndex + text.Length);
        }
        #endregion

        /// <summary>
        /// Move and Select both let the base class set the indices before the hot reference is
        /// updated from them.
        /// </summary>
        public override void Move(int newIndex)
        {
            base.Move(newIndex);
            updateEditedCell();
        }

        private void updateEditedCell()
        {
            _cell.Formula.updateHotReference(MinIndex, MaxIndex);
        }

        public override void Select(int index)
        {
            base.Select(index);
            updateEditedCell();
        }

        /// <summary>
        /// Toggles the locking of the reference at the caret: the one that holds the caret or
        /// ends at it, with i the offset of each token in the text.
        /// </summary>
        public override void OnToggleLockReference()
        {
            var index = SelectionIndex;
            int i = 0;
            foreach (var token in _cell.Formula.Tokens)
            {
                // The bounds are inclusive, so a caret just after a reference still matches it;
                // the first match wins, so between two adjacent references the earlier one is
                // toggled.
                if (token is FormulaReference && i <= index && index <= i + token.Text.Length)
                {
                    ((FormulaReference)token).ToggleLock();
                    return;
                }
                i += token.Text.Length;
            }
        }
        #endregion
    }
}
