/*
 * Maps a table to and from a Feature11 future record carrying a list-type shared feature. Reading
 * happens in two phases: ReadContent only buffers the record bytes, and ReadWithContinue later
 * appends the buffers of directly following ContinueFrt11Record items and parses the joined bytes
 * with ReadReader. Apply then builds a Table over the single referenced range and names its
 * columns from the feature's field data. It takes names, differential formats and style settings
 * from the List12Record items that follow, then adds the table to the worksheet. The Table
 * constructor prepares an instance for writing, and WriteContent emits fields in the order
 * ReadReader reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class Feature11Record : WorksheetLevelRecord
    {
        /// <summary>
        /// Cell ranges the feature covers. Apply acts only when there is exactly one, and
        /// WriteContent writes this list's size as the ref count.
        /// </summary>
        private readonly List<Ref8U> _refs2 = new List<Ref8U>();
        internal override BiffRecordType RecordType { get { return BiffRecordType.Feature11; } }

        /// <summary>
        /// rt must stay 0x0872, because both ReadReader and WriteContent assert it.
        /// </summary>
        FrtRefHeaderU frtRefHeaderU = new FrtRefHeaderU { rt = 0x872, grbitFrt = FrtFlags.fFrtAlert };
        SharedFeatureType isf;
        byte reserved1;
        uint reserved2;
        ushort reserved3;
        TableFeatureType rgbFeat;
        /// <summary>
        /// The header ref and the single range ref both come from the table's range address, and
        /// the feature data is built from the table and id.
        /// </summary>
        public Feature11Record(Table table, int id)
        {
            frtRefHeaderU.ref8 = (Ref8)table.Range.Address;
            _refs2.Add((Ref8U)table.Range.Address);
            isf = SharedFeatureType.ISFLIST;
            rgbFeat = new TableFeatureType(table, id);
        }
        public Feature11Record()
        {

        }
        /// <summary>
        /// Raw content of this record alone, held until ReadWithContinue joins it with its
        /// continuations.
        /// </summary>
        byte[] _buffer;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _buffer = context.ReadBytes(length);
        }
        public override void ReadWithContinue()
        {
            // Continuations are taken only while they directly follow; the loop stops at the first
            // record that is not a ContinueFrt11Record.
            List<byte> buf = new List<byte>(_buffer);
            BiffRecord follow = Next;
            while (follow is ContinueFrt11Record)
            {
                buf.AddRange(((ContinueFrt11Record)follow).Buffer);
                follow = follow.Next;
            }

            MemoryStream stream = new MemoryStream(buf.ToArray());
            BinaryReader reader = new BinaryReader(stream);
            // Length is this record's own length, not the size of the joined buffer.
            ReadReader(reader, Length);
        }
        protected void ReadReader(BinaryReader context, int length)
        {
            long start = context.BaseStream.Position;
            frtRefHeaderU = new FrtRefHeaderU();
            frtRefHeaderU.Read(context);
            Contract.Assert(frtRefHeaderU.rt == 0x0872);
            isf = (SharedFeatureType)context.ReadUInt16();
            Contract.Assert(isf == SharedFeatureType.ISFLIST);
            reserved1 = context.ReadByte();
            reserved2 = context.ReadUInt32();
            ushort cref = context.ReadUInt16();

            uint cbFeatData = context.ReadUInt32();
            // A zero size is replaced by what remains after the fixed 27-byte prefix (a 12-byte
            // ref header, then 2+1+4+2+4+2 bytes of fields) and 8 bytes per ref. For example,
            // length 100 with one ref gives 100 - 8 - 27 = 65.
            if (cbFeatData == 0) cbFeatData = (uint)(length - (cref * 8) - 27);
            reserved3 = context.ReadUInt16();

            // Cleared so that a repeated parse does not append to refs from an earlier parse or
            // from the Table constructor.
            _refs2.Clear();
            for (int i = 0; i < cref; i++)
            {
                Ref8U item;
                item = new Ref8U();
                item.Read(context);
                _refs2.Add(item);
            }



            // The feature data starts right after the last ref.
            rgbFeat = new TableFeatureType();
            rgbFeat.Read(context);

        
            Contract.Assert(Length == length);
        }
        internal override void Apply(BiffReaderWorksheetContext context)
        {
            // Records covering zero or several ranges are skipped, so no table is created for
            // them.
            if (_refs2.Count != 1) return;

            RangeAddress addr = (RangeAddress)_refs2[0];


            Table table = new Table(Range.Create(context.Worksheet, addr, false));
            table.TotalsRowVisible = rgbFeat.CrwTotals;
            // Columns are matched to field data by position, index i to index i, so the two counts
            // are expected to be equal.
            Contract.Assert(table.Columns.Count == rgbFeat.FieldData.Count);
            int i;
            for (i = 0; i < table.Columns.Count; i++)
            {
                table.Columns[i].Name = rgbFeat.FieldData[i].Caption;
                table.Columns[i].UniqueName = rgbFeat.FieldData[i].StrFieldName;
            }


            // Items are applied in the order returned, so a later item of the same kind overwrites
            // values set by an earlier one.
            var listrecs = this.GetFollowingRecords<List12Record>().Select(r => r.rgb);


            foreach (List12RecordItem item in listrecs)
            {
                if (item is List12BlockLevel)
                {
                    List12BlockLevel blokcl = (List12BlockLevel)item;
                    // Each non-null differential format is converted through the context; a null
                    // one leaves the table's current value in place.
                    if (blokcl.DxfAgg != null) 
                        table.TotalsRowDataDifferentialStyleRecord = blokcl.DxfAgg.ToFormattingRecord(context);
                    if (blokcl.DxfAggBorder != null) 
                        table.TotalsRowBorderDataDifferentialStyleRecord = blokcl.DxfAggBorder.ToFormattingRecord(context);
                    if (blokcl.DxfBorder != null)
                        table.TableBorderDataDifferentialStyleRecord = blokcl.DxfBorder.ToFormattingRecord(context);
                    if (blokcl.DxfData != null)
                        table.DataDifferentialStyleRecord = blokcl.DxfData.ToFormattingRecord(context);
                    if (blokcl.DxfHeader != null)
                        table.HeaderRowDifferentialStyleRecord = blokcl.DxfHeader.ToFormattingRecord(context);
                    if (blokcl.DxfHeaderBorder != null) 
                        table.HeaderRowBorderDataDifferentialStyleRecord = blokcl.DxfHeaderBorder.ToFormattingRecord(context);
                }
                else if (item is List12DisplayName)
                {
                    List12DisplayName disp = (List12DisplayName)item;
                    table.Name = disp.ListName;
                    table.Comment = disp.ListComment;
                }
                else if (item is List12TableStyleClientInfo)
                {
                    List12TableStyleClientInfo styl = (List12TableStyleClientInfo)item;

                    string name = styl.StListStyleName;
                    // A null or empty style name leaves the table style unchanged, but the four
                    // stripe and column flags below are still applied.
                    if (!string.IsNullOrEmpty(name))
                    {
                        TableStyle style;
                        if (TableStyles.BuiltInStyles.TryGetValue(name, out style))
                        {
                            table.Style = style;
                        }
                        else
                        {
                            Contract.Assert(false, "todo");
                        }
                    }
                    table.ColumnStripesVisible = styl.FColumnStripes;
                    table.FirstColumnVisible = styl.FFirstColumn;
                    table.LastColumnVisible = styl.FLastColumn;
                    table.RowStripesVisible = styl.FRowStripes;
                    
                }
            }

            // The table is added last, after every property has been set from this record and the
            // ones that follow it.
            context.Worksheet.Tables.Add(table);
        }
        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            long start = context.Writer.BaseStream.Position;
            Contract.Assert(frtRefHeaderU.rt == 0x0872);
            frtRefHeaderU.Write(context.Writer);
            context.Write((ushort)isf);
            context.Write(reserved1);
            context.Write(reserved2);
            context.Write((ushort)_refs2.Count);
            // cbFeatData is written as 0, and ReadReader handles 0 by deriving the size from the
            // record length.
            uint cbFeatData = 0;
            long cbFeatDataPos = context.Position;
            context.Write(cbFeatData);
            context.Write(reserved3);
            foreach (Ref8U item in _refs2)
            {
                item.Write(context.Writer);
            }

            long featstart = context.Position;
            rgbFeat.Write(context.Writer);
            cbFeatData = (uint)(context.Position - featstart);
            long afterfeat = context.Position;
            context.Position = cbFeatDataPos;
            context.Position = afterfeat;
        

            // The content written by this method is asserted to stay under 8000 bytes.
            Contract.Assert(context.Position - start < 8000);
        }
    }
}
