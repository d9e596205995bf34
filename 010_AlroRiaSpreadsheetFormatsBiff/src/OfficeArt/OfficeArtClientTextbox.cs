/*
 * Client textbox record that has no payload of its own; the comment text it stands for travels in
 * a separate TxO record. When reading, the matching TxO record is looked up from the read context
 * after the header has been handled. When writing, the TxO record is handed to the write context
 * as an embedded record instead of being written inside this record. The constructor that takes a
 * Comment builds the TxO record from the comment text.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Diagnostics.Contracts;
    using AlroRia.Spreadsheet.Formats.Biff.Records;

    // 2.4.1 Comment
    internal class OfficeArtClientTextbox : OfficeArtRecord
    {
        private TxORecord txORecord;

        public OfficeArtClientTextbox(Comment comment, OfficeArtWriteContext context)
        {
            TxoRecord = new TxORecord(comment.Text, context);
        }

        public OfficeArtClientTextbox()
        {
        }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtClientTextbox; }
        }

        protected override void PostReadNoHeader(OfficeArtReadContext context)
        {
            // The lookup key is the current stream position when post-read runs, so this depends
            // on the context having registered TxO records under those positions.
            this.TxoRecord = context.GetTxoRecord((int) context.BaseStream.Position);
        }

        internal TxORecord TxoRecord
        {
            get { return txORecord; }
            set { txORecord = value; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(this.rhrecVer == 0);
            Contract.Assert(this.rhrecInstance == 0);
            Contract.Assert(this.rhrecType == RecType.OfficeArtClientTextbox);
            // no data with clienttextbox
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            // Zero because the text lives in the TxO record, not in this record's body.
            get { return 0; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(this.rhrecVer == 0);
            Contract.Assert(this.rhrecInstance == 0);
            Contract.Assert(this.rhrecType == RecType.OfficeArtClientTextbox);
            Contract.Assert(this.TxoRecord != null);

            // TxoRecord must be set first, for example through the Comment constructor, or the
            // assertion above fails.
            context.AddEmbeddedTxoRecord(this.TxoRecord);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
        }
    }
}
