namespace AlroRia.Spreadsheet.Data
{
    /// <summary>
    /// A connection to a text file as a data source, made when data is got from a text file.
    /// </summary>
    public class TextConnection
    {
    }
}
