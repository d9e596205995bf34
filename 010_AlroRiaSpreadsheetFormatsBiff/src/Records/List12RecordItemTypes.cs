/*
 * Implements two List12 payloads. List12BlockLevel holds up to six DXFN12List blocks and three
 * optional strings, preceded by nine 32-bit fields giving each block's byte length and each
 * string's index. A zero length means the block is absent, and an index of -1 means the string is
 * absent. List12DisplayName holds a list name and a comment, filled from a Table or read from the
 * stream. Both keep Read and Write in the same field order, so an item that was read can be
 * written back.
 */
using System;
using IO=System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class List12BlockLevel : List12RecordItem
    {
        XLUnicodeString _stHeader;
        XLUnicodeString stData;
        XLUnicodeString stAgg;

        DXFN12List _dxfHeader;
        DXFN12List _dxfData;
        DXFN12List _dxfBorder;
        DXFN12List _dxfAgg;
        DXFN12List _dxfHeaderBorder;
        DXFN12List _dxfAggBorder;

        /// <summary>
        /// -1 marks a missing string, so an item built without reading writes no strings.
        /// </summary>
        int istnAgg = -1;
        int istnData = -1;
        int istnHeader = -1;

        public List12BlockLevel(Table table)
        {
        }

        public List12BlockLevel()
        {
        }

        public override List12RecordItemType Type => List12RecordItemType.List12BlockLevel;

        /// <summary>
        /// Each Dxf property stays null when its length field was zero on read.
        /// </summary>
        public DXFN12List DxfHeader
        {
            get { return _dxfHeader; }
            private set { _dxfHeader = value; }
        }

        public DXFN12List DxfData
        {
            get { return _dxfData; }
            private set { _dxfData = value; }
        }

        public DXFN12List DxfBorder
        {
            get { return _dxfBorder; }
            private set { _dxfBorder = value; }
        }

        public DXFN12List DxfAgg
        {
            get { return _dxfAgg; }
            private set { _dxfAgg = value; }
        }

        public DXFN12List DxfHeaderBorder
        {
            get { return _dxfHeaderBorder; }
            private set { _dxfHeaderBorder = value; }
        }

        public DXFN12List DxfAggBorder
        {
            get { return _dxfAggBorder; }
            private set { _dxfAggBorder = value; }
        }

        public override void Read(IO.BinaryReader reader)
        {
            // The nine fields interleave as ldxHeader, istnHeader, ldxData, istnData, ldxAgg,
            // istnAgg, then the three border lengths. The blocks that follow are read in header,
            // data, agg, border, header-border, agg-border order.
            int ldxHeader = reader.ReadInt32();
            istnHeader = reader.ReadInt32();
            int ldxData = reader.ReadInt32();
            istnData = reader.ReadInt32();
            int ldxAgg = reader.ReadInt32();
            istnAgg = reader.ReadInt32();
            int ldxBorder = reader.ReadInt32();
            int ldxHeaderBorder = reader.ReadInt32();
            int ldxAggBorder = reader.ReadInt32();

            // Each present block is constructed from the reader together with its length from the
            // header.
            if (ldxHeader != 0)
            {
                DxfHeader = new DXFN12List(reader, ldxHeader);
            }

            if (ldxData != 0)
            {
                DxfData = new DXFN12List(reader, ldxData);
            }

            if (ldxAgg != 0)
                DxfAgg = new DXFN12List(reader, ldxAgg);

            if (ldxBorder != 0)
                DxfBorder = new DXFN12List(reader, ldxBorder);

            if (ldxHeaderBorder != 0)
                DxfHeaderBorder = new DXFN12List(reader, ldxHeaderBorder);

            if (ldxAggBorder != 0)
                DxfAggBorder = new DXFN12List(reader, ldxAggBorder);

            // Strings come after all blocks and are read for any index other than -1, so an index
            // of 0 still reads a string.
            if (istnHeader != -1)
            {
                _stHeader = new XLUnicodeString();
                _stHeader.Read(reader);
            }

            if (istnData != -1)
            {
                stData = new XLUnicodeString();
                stData.Read(reader);
            }

            if (istnAgg != -1)
            {
                stAgg = new XLUnicodeString();
                stAgg.Read(reader);
            }
        }

        public override void Write(IO.BinaryWriter writer)
        {
            // Each DeferredIntWriter is created where its length field belongs, interleaved with
            // the istn values written directly, so the nine fields land in the order Read parses
            // them.
            DeferredIntWriter ldxHeaderDeferred = new DeferredIntWriter(writer);
            writer.Write(istnHeader);
            DeferredIntWriter ldxDataDeferred = new DeferredIntWriter(writer);
            writer.Write(istnData);
            DeferredIntWriter ldxAggDeferred = new DeferredIntWriter(writer);
            writer.Write(istnAgg);
            DeferredIntWriter ldxBorderDeferred = new DeferredIntWriter(writer);
            DeferredIntWriter ldxHeaderBorderDeferred = new DeferredIntWriter(writer);
            DeferredIntWriter ldxAggBorderDeferred = new DeferredIntWriter(writer);
            // The GetLength scopes run in Read's block order, and each encloses only its own
            // block; an absent block leaves its scope empty, which corresponds to a zero length on
            // read.
            using (var a = ldxHeaderDeferred.GetLength())
            {
                if (DxfHeader != null)
                {
                    DxfHeader.Write(writer);
                }
            }

            using (var a = ldxDataDeferred.GetLength())
            {
                if (DxfData != null)
                {
                    DxfData.Write(writer);
                }
            }

            using (var a = ldxAggDeferred.GetLength())
            {
                if (DxfAgg != null)
                    DxfAgg.Write(writer);
            }

            using (var a = ldxBorderDeferred.GetLength())
            {
                if (DxfBorder != null)
                    DxfBorder.Write(writer);
            }

            using (var a = ldxHeaderBorderDeferred.GetLength())
            {
                if (DxfHeaderBorder != null)
                    DxfHeaderBorder.Write(writer);
            }

            using (var a = ldxAggBorderDeferred.GetLength())
            {
                if (DxfAggBorder != null)
                    DxfAggBorder.Write(writer);
            }

            // Any index other than -1 requires its string to be set, because the string is written
            // whenever the index says so.
            if (istnHeader != -1)
            {
                _stHeader.Write(writer);
            }

            if (istnData != -1)
            {
                stData.Write(writer);
            }

            if (istnAgg != -1)
            {
                stAgg.Write(writer);
            }
        }
    }

    internal class List12DisplayName : List12RecordItem
    {
        XLNameUnicodeString _stListName;
        XLUnicodeString _stListComment;

        public List12DisplayName()
        {
        }

        public override void Read(IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(
                (List12DisplayName a, IO.BinaryReader r) => a.Read(r),
                (List12DisplayName a, IO.BinaryWriter w) => a.Write(w),
                reader, this);

            // The name comes first as an XLNameUnicodeString, then the comment as a plain
            // XLUnicodeString; Write keeps the same order.
            _stListName = new XLNameUnicodeString();
            _stListName.Read(reader);
            _stListComment = new XLUnicodeString();
            _stListComment.Read(reader);
        }

        public override List12RecordItemType Type => List12RecordItemType.List12DisplayName;

        public string ListName => (string) _stListName;

        public string ListComment => (string) _stListComment;

        /// <summary>
        /// Fills both strings from the table by explicit conversion, giving an item that can be
        /// written without first being read.
        /// </summary>
        public List12DisplayName(Table table)
        {
            _stListName = (XLNameUnicodeString) table.Name;
            _stListComment = (XLUnicodeString) table.Comment;
        }

        public override void Write(IO.BinaryWriter writer)
        {
            _stListName.Write(writer);
            _stListComment.Write(writer);
        }
    }
}
