namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Four codes 0 to 3, each with two names.
    /// </summary>
    internal enum TextTemplateParamsType : ushort
    {
        TextContains = 0,
        TextDoesNotContain = 1,
        TextBeginsWith = 2,
        TextEndsWith = 3,
        /// <summary>
        /// Aliases share values, so ToString may return either name.
        /// </summary>
        ContainsText = TextContains,
        DoesNotContainsText = TextDoesNotContain,
        BeginsWith = TextBeginsWith,
        EndsWith = TextEndsWith,
    }
}
