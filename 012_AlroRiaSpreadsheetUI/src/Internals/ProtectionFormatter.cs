
/*
 * Holds a range's locked and hidden protection flags, starting from a FormattingRecord. Changes
 * through either property call SetDirty, and ApplyOverride writes both flags onto a given Range.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    internal class ProtectionFormatter : FormatterBase
    {
        private bool _isHidden;
        private bool _isLocked;

        /// <summary>
        /// Assigns the fields directly instead of through the properties, so loading the record
        /// does not call SetDirty.
        /// </summary>
        public ProtectionFormatter(FormattingRecord record)
        {
            _isLocked = record.IsLocked;
            _isHidden = record.IsHidden;
        }

        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                _isLocked = value;
                SetDirty();
            }
        }

        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                _isHidden = value;
                SetDirty();
            }
        }

        /// <summary>
        /// Writes both flags together, even when only one of them was changed.
        /// </summary>
        protected override void ApplyOverride(Range selection)
        {
            selection.IsLocked = IsLocked;
            selection.IsHidden = IsHidden;
        }
    }
}
