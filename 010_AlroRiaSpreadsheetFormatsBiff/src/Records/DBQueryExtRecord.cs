/*
 * Reads the fields of a query extension record in stream order: an old-style header, the data
 * source type, two flag words of which only grbitDbt is kept, three version bytes, three reserved
 * fields, and the counts that size the rest. It then reads cwParamFlags PBT entries and finally
 * cstFuture raw bytes. WriteContent throws NotSupportedException, so this class only reads the
 * record and never writes it.
 */
using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DBQueryExtRecord : BiffRecord
    {
        FrtHeaderOld frtHeaderOld;
        DataSourceType dbt;
        ConnGrbitDbt grbitDbt;
        Byte bVerDbqueryEdit;
        Byte bVerDbqueryRefreshed;
        Byte bVerDbqueryRefreshableMin;
        UInt16 coledb;//reserved
        UInt16 cstFuture;
        UInt16 wRefreshInterval;
        UInt16 wHtmlFmt;
        UInt16 cwParamFlags;
        List<PBT> rgPbt;
        Byte[] rgbFutureBytes;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            frtHeaderOld = new FrtHeaderOld(context.Reader);

            dbt = (DataSourceType)context.ReadUInt16();

            // Read only to move past it; the value is dropped, as is wDbqSettings below.
            UInt16 flags = context.ReadUInt16();

            grbitDbt = (ConnGrbitDbt)context.ReadUInt16();

            UInt16 wDbqSettings = context.ReadUInt16();
            bVerDbqueryEdit = context.ReadByte();
            bVerDbqueryRefreshed = context.ReadByte();
            bVerDbqueryRefreshableMin = context.ReadByte();
            context.ReadByte();//reserved
            context.ReadUInt16();//reserved
            coledb = context.ReadUInt16();//reserved
            cstFuture = context.ReadUInt16();
            wRefreshInterval = context.ReadUInt16();
            wHtmlFmt = context.ReadUInt16();
            cwParamFlags = context.ReadUInt16();
            // One PBT per cwParamFlags; a count of zero leaves the list empty and reads nothing.
            rgPbt = new List<PBT>();
            for (int i = 0; i < cwParamFlags; i++)
            {
                PBT pbt = new PBT();
                pbt.Read(context.Reader);
                rgPbt.Add(pbt);
            }

            // Comes after the PBT list; cstFuture is the number of trailing bytes, which are kept
            // raw.
            rgbFutureBytes = context.ReadBytes(cstFuture);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DBQueryExt; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            throw new NotSupportedException();
        }
    }

    class PBT
    {
        public void Read(System.IO.BinaryReader reader)
        {
            throw new NotSupportedException();
        }
    }
}
