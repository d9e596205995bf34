/*
 * Holds a file's full name and the moment it was opened, and orders such entries by that moment
 * through CompareTo. It saves an entry as a "document" element with "fullName" and "date" values
 * and reads it back the same way. The date is written in the round-trip "o" form under the
 * invariant culture, so the current culture never changes what is read back.
 */
using System;
using System.Globalization;
using AlroRia.Core.Serialization;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// A file opened lately and when. Documents order oldest first.
    /// </summary>
    public class RecentlyUsedDocument : IOfficeXmlSerializable, IComparable<RecentlyUsedDocument>
    {
        public RecentlyUsedDocument()
        {
        }

        public RecentlyUsedDocument(string fullName)
        {
            FullName = fullName;
            Date = DateTime.Now;
        }

        public string FullName { get; set; }
        public DateTime Date { get; set; }

        public int CompareTo(RecentlyUsedDocument other)
        {
            return DateTime.Compare(Date, other.Date);
        }

        void IOfficeXmlSerializable.ReadXml(ReadContext context)
        {
            using (var c = context.Read("document"))
            {
                FullName = c.GetString("fullName");
                // RoundtripKind restores the Kind that the "o" text records, so an entry made with
                // DateTime.Now comes back as Local time.
                Date = DateTime.Parse(c.GetString("date"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
        }

        void IOfficeXmlSerializable.WriteXml(WriteContext context)
        {
            using (var c = context.Write("document"))
            {
                c.SetString("fullName", FullName);
                c.SetString("date", Date.ToString("o", CultureInfo.InvariantCulture));
            }
        }
    }
}
