using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Data
{
    /// <summary>
    /// A connection to a text file as a data source, made when data is got from a text file.
    /// </summary>
    public class TextConnection
    {
        public TextConnection(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>
        /// The lines of the file, split at tabs when the file holds any, else at commas.
        /// </summary>
        public IEnumerable<string[]> GetRows()
        {
            string[] lines = File.ReadAllLines(FileName);
            char separator = lines.Any(l => l.IndexOf('\t') >= 0) ? '\t' : ',';
            return lines.Select(l => l.Split(separator));
        }
    }
}
