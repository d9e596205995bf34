namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A page margin in inches as an 8-byte double; a new record holds 0.75.
    /// </summary>
    internal abstract class MarginRecord : BiffRecord
    {
        public double Margin { get; set; } = 0.75;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            Margin = context.ReadDouble();
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(Margin);
        }
    }
}
