namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// [MS-XLS]: Excel Binary File Format (.xls) Structure Specification
    /// https://msdn.microsoft.com/en-us/library/dd953462(v=office.12).aspx
    /// 
    /// </summary>
    internal class YMultRecord : UnhandledRecord
    {
        /// <summary>
        /// A record that is only identified by its type; its body is not decoded.
        /// </summary>
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.YMult; }
        }
    }
}
