/*
 * Stands for a drawing object's client data as an OfficeArt record with an empty body; the
 * object's details live in a separate ObjRecord. On read, the record is checked to be zero length,
 * and afterwards the ObjRecord is looked up by stream position and linked back to this record. On
 * write nothing goes into the body, and the ObjRecord built from a comment is handed to the write
 * context instead.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtClientData : OfficeArtRecord
    {
        ObjRecord objRecord;
        public OfficeArtClientData(AlroRia.Spreadsheet.Comment comment, OfficeArtWriteContext context)
        {
            Contract.Assert(comment.Text != null);
            // The ObjRecord is built here by the write context from the comment and given back to
            // a context in WriteNoHeader.
            objRecord = context.CreateObjRecord(comment);
        }

        public OfficeArtClientData()
        { }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtClientData; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(rhrecVer == 0x00);
            Contract.Assert(rhrecInstance == 0x00);
            Contract.Assert(rhrecType == RecType.OfficeArtClientData);
            Contract.Assert(rhrecLen == 0);
        }

        protected override void PostReadNoHeader(OfficeArtReadContext context)
        {
            // The lookup key is the stream position after the empty body. When nothing is
            // registered there, objRecord stays null and no link is made.
            objRecord = context.GetObjRecord((int)context.BaseStream.Position);
            if (objRecord != null)
                objRecord.OfficeArtClientData = this;
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            get { return 0; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 0x00);
            Contract.Assert(rhrecInstance == 0x00);
            Contract.Assert(rhrecType == RecType.OfficeArtClientData);
            Contract.Assert(rhrecLen == 0);
            // A record made with the parameterless constructor, or read without a matching
            // ObjRecord, has none, so nothing is passed to the context.
            if (objRecord != null)
            {
                context.AddEmbeddedObjRecord(objRecord);
            }
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        { }
    }
}
