/*
 * Base for a cell's editable text model. Subclasses supply the runs, the editing actions and the
 * selected text. Length is the sum of the run lengths. Move and Select clamp an index into the
 * range zero to Length before changing the selection ends.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    using System;
    using System.Linq;

    internal abstract class CellTextSource : CellTextSourceBase
    {
        public abstract string SelectionText { get; }

        public abstract void OnBackspace();
        public abstract void OnDelete();
        public abstract void OnTextInput(string text);
        public abstract void OnToggleLockReference();

        public virtual int Length
        {
            get
            {
                // Recomputed on every read by summing the current runs.
                return GetRuns().Sum(rr => rr.Length);
            }
        }

        protected bool IsFlat
        {
            get
            {
                // True when the selection has no extent, that is, it is just a caret.
                return MaxIndex == MinIndex;
            }
        }

        /// <summary>
        /// Only OtherIndex changes, so SelectionIndex stays as the anchor. With Length 5, index -2
        /// becomes 0 and 9 becomes 5.
        /// </summary>
        public virtual void Select(int index)
        {
            int val = index;
            val = Math.Max(val, 0);
            val = Math.Min(val, Length);
            OtherIndex = val;
        }

        /// <summary>
        /// Setting both ends to the same clamped value collapses any selection into a caret.
        /// </summary>
        public virtual void Move(int newIndex)
        {
            int val = newIndex;
            val = Math.Max(val, 0);
            val = Math.Min(val, Length);
            SelectionIndex = val;
            OtherIndex = val;
        }
    }
}
