namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// Names of elements in the sheet's templates that code looks up.
    /// </summary>
    internal static class ElementNames
    {
        /// <summary>
        /// The items control in the worksheet template that shows the comments.
        /// </summary>
        public const string CommentLayer = "commentLayer";
    }
}
