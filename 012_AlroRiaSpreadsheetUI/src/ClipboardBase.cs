namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Abstract class that defines how data will be
    /// stored on cut and paste operations.
    /// </summary>
    internal abstract class ClipboardBase
    {
        /// <summary>
        /// Stores the range just copied or cut.
        /// </summary>
        internal abstract void SetRange(Range selection);
        /// <summary>
        /// Returns the range stored by the last SetRange.
        /// </summary>
        internal abstract Range Copied();
        internal abstract void SetSelectionAddress(string address);
    }
}
