namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// A long operation running for the views below the element it is set on (the inherited
    /// SpreadsheetElement.Operation); null when none runs.
    /// </summary>
    public class BackgroundOperation
    {
    }
}
