namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A record holding one setting as a 16-bit boolean; a new record holds false.
    /// </summary>
    internal abstract class Boolean16Record : BiffRecord
    {
        public bool Value { get; set; }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            Value = context.ReadUInt16() != 0;
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write((ushort)(Value ? 1 : 0));
        }
    }
}
