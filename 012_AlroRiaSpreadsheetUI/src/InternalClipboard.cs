namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Keeps the copied range in memory only, for when the system clipboard may not be used;
    /// copy and paste then work inside the application alone.
    /// </summary>
    internal class InternalClipboard : ClipboardBase
    {
        private Range _range;

        internal override void SetRange(Range selection)
        {
            _range = selection;
        }

        internal override Range Copied()
        {
            return _range;
        }

        /// <summary>
        /// The range itself is kept, so its address adds nothing.
        /// </summary>
        internal override void SetSelectionAddress(string address)
        {
        }
    }
}
