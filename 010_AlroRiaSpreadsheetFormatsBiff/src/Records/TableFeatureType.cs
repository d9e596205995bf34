/*
 * Reads and writes the table feature block field by field, keeping each header value and flag bit
 * so that Write emits the same sequence Read consumed. Read fills the fixed header, unpacks two
 * 16-bit flag words into booleans, then reads the name, a field count, the optional strings and
 * the field items, and finally the optional deleted-id, changed-id and invalid-cell lists that the
 * flags enable. Write repacks the booleans through Ap and Qu and emits the same layout in the same
 * order. The table constructor builds a fresh instance from a worksheet table, with one field item
 * per column.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TableFeatureType
    {
        ushort _unused1;

        uint idList;
        Feat11RgSharepointIdDel idDeleted;
        Feat11RgSharepointIdChange idChanged;
        Feat11RgInvalidCells cellInvalid;
        uint cbStmCache;
        uint cchStmCache;
        LEMMode lem;
        XLUnicodeString cSpName;
        uint idFieldNext;
        /// <summary>
        /// Asserted to be 0x40 on both read and write; the initializer lets freshly built instances
        /// pass the Write check.
        /// </summary>
        uint cbFsData = 64;
        XLUnicodeString rgbName;


        /// <summary>
        /// Written as-is by Write; Read replaces it with the bytes read at that position.
        /// </summary>
        byte[] rgbHashParam = new byte[16];

        SourceType lt;
        bool _crwHeader;
        /// <summary>
        /// A bit that specifies whether the row contains totals.
        /// </summary>
        public bool CrwTotals
        {
            get;
            private set;
        }
        ushort _rupBuild;

        /// <summary>
        /// With _fGoodRupBld and _unused3 also true, these defaults give a new instance Ap 0x0806
        /// and Qu 0x00ce before any other flag is set.
        /// </summary>
        bool _fPersistAutoFilter = true;
        bool _fAutoFilter = true;
        bool _fApplyAutoFilter = true;



        bool _fLoadEntryId;
        bool _fLoadPllstclInvalid;

        bool _fLoadPldwIdDeleted;


        bool _fLoadPldwIdChanged;



        bool _fLoadCspName;
        bool _fCompressedXml;
        bool _fForceInsertToBeVis;
        bool _fNeedsCommit;
        bool _fPublished;
        bool _fGoodRupBld = true;
        bool _fInsertRowInsCells;
        bool _fShowInsertRow;
        bool _fShownTotalRow;
        bool _fSingleCell;

        bool _unused2;
        bool _unused3 = true;
        bool _reserved1;
        bool _reserved2;
        uint _lPosStmCache;
        /// <summary>
        /// Low four bits of Qu; only 0xb, 0xc and 0xe pass the asserts in Qu and Read.
        /// </summary>
        byte _verXL = 0xe;
        XLUnicodeString _entryId;


        /// <summary>
        /// Packs _verXL into bits 0-3 and five flags above it; the defaults give
        /// 0x000e|0x0040|0x0080 = 0x00ce, and the table constructor's _fLoadEntryId adds 0x0010 for
        /// 0x00de. Read compares this with the word it read to confirm its own unpacking.
        /// </summary>
        protected ushort Qu
        {
            get
            {
                Contract.Assert(_verXL == 0xb || _verXL == 0xc || _verXL == 0xe);
                ushort flags = _verXL;
                if (_fLoadEntryId) { flags |= 0x0010; }
                if (_fLoadPllstclInvalid) { flags |= 0x0020; }
                if (_fGoodRupBld) { flags |= 0x0040; }
                if (_unused3) { flags |= 0x0080; }
                if (_fPublished) { flags |= 0x0100; }
                return flags;
            }
        }
        /// <summary>
        /// Packs sixteen booleans one per bit, bit 0 through bit 15, in the same order Read unpacks
        /// them, so every 16-bit value round-trips exactly.
        /// </summary>
        protected ushort Ap
        {
            get
            {
                ushort flags = 0;
                if (_unused2) { flags |= 0x0001; }
                if (_fAutoFilter) { flags |= 0x0002; }
                if (_fPersistAutoFilter) { flags |= 0x0004; }
                if (_fShowInsertRow) { flags |= 0x0008; }
                if (_fInsertRowInsCells) { flags |= 0x0010; }
                if (_fLoadPldwIdDeleted) { flags |= 0x0020; }
                if (_fShownTotalRow) { flags |= 0x0040; }
                if (_reserved1) { flags |= 0x0080; }
                if (_fNeedsCommit) { flags |= 0x0100; }
                if (_fSingleCell) { flags |= 0x0200; }
                if (_reserved2) { flags |= 0x0400; }
                if (_fApplyAutoFilter) { flags |= 0x0800; }
                if (_fForceInsertToBeVis) { flags |= 0x1000; }
                if (_fCompressedXml) { flags |= 0x2000; }
                if (_fLoadCspName) { flags |= 0x4000; }
                if (_fLoadPldwIdChanged) { flags |= 0x8000; }
                return flags;
            }
        }
        List<Feat11FieldDataItem> _fieldData;
        /// <summary>
        /// Null until Read or the table constructor runs; Write needs it non-null to count and emit
        /// the items.
        /// </summary>
        public List<Feat11FieldDataItem> FieldData
        {
            get
            {
                return _fieldData;
            }
        }

        /// <summary>
        /// Consumes every part strictly in layout order from the reader's current position, so a
        /// wrong size in any earlier part shifts everything read after it.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            var pos = reader.BaseStream.Position;
            lt = (SourceType)reader.ReadInt32();
            idList = reader.ReadUInt32();
            // Both row flags are stored as 32-bit integers; any nonzero value reads as true.
            _crwHeader = reader.ReadInt32() != 0;
            CrwTotals = reader.ReadInt32() != 0;
            idFieldNext = reader.ReadUInt32();
            cbFsData = reader.ReadUInt32();
            Contract.Assert(cbFsData == 0x00000040);
            _rupBuild = reader.ReadUInt16();
            _unused1 = reader.ReadUInt16();

            // Each bit maps to one boolean; the assert after the unpacking rebuilds the word
            // through Ap to confirm no bit was lost.
            var flags = reader.ReadUInt16();

            _unused2 = (flags & 0x0001) != 0;
            _fAutoFilter = (flags & 0x0002) != 0;
            _fPersistAutoFilter = (flags & 0x0004) != 0;
            _fShowInsertRow = (flags & 0x0008) != 0;
            _fInsertRowInsCells = (flags & 0x0010) != 0;
            _fLoadPldwIdDeleted = (flags & 0x0020) != 0;
            _fShownTotalRow = (flags & 0x0040) != 0;
            _reserved1 = (flags & 0x0080) != 0;
            _fNeedsCommit = (flags & 0x0100) != 0;
            _fSingleCell = (flags & 0x0200) != 0;
            _reserved2 = (flags & 0x0400) != 0;
            _fApplyAutoFilter = (flags & 0x0800) != 0;
            _fForceInsertToBeVis = (flags & 0x1000) != 0;
            _fCompressedXml = (flags & 0x2000) != 0;
            _fLoadCspName = (flags & 0x4000) != 0;
            _fLoadPldwIdChanged = (flags & 0x8000) != 0;

            Contract.Assert(Ap == flags);
            var qu = reader.ReadUInt16();
            // Only the low four bits hold the version; the remaining bits of the same word become
            // the five Qu flags.
            _verXL = (byte)(qu & 0x000f);

            Contract.Assert(_verXL == 0xb || _verXL == 0xc || _verXL == 0xe);
            _fLoadEntryId = (qu & 0x0010) != 0;
            _fLoadPllstclInvalid = (qu & 0x0020) != 0;
            _fGoodRupBld = (qu & 0x0040) != 0;
            _unused3 = (qu & 0x0080) != 0;
            _fPublished = (qu & 0x0100) != 0;
            Contract.Assert(Qu == qu);
            _lPosStmCache = reader.ReadUInt32();
            cbStmCache = reader.ReadUInt32();
            cchStmCache = reader.ReadUInt32();
            lem = (LEMMode)reader.ReadInt32();
            rgbHashParam = reader.ReadBytes(16);
            rgbName = new XLUnicodeString();
            rgbName.Read(reader);

            // The field count comes before the optional strings but the items come after them, so
            // the count is held in a local until the loop.
            var cFieldData = reader.ReadUInt16();
            if (_fLoadCspName)
            {
                cSpName = new XLUnicodeString();
                cSpName.Read(reader);
            }
            if (_fLoadEntryId)
            {
                _entryId = new XLUnicodeString();
                _entryId.Read(reader);
            }
            _fieldData = new List<Feat11FieldDataItem>();
            for (int i = 0; i < cFieldData; i++)
            {
                Feat11FieldDataItem item = new Feat11FieldDataItem();
                // Each item is parsed using the source type, the header flag and the single-cell
                // flag, so those header values must already be read.
                item.Read(reader, lt, _crwHeader, _fSingleCell, lt);
                FieldData.Add(item);
            }



            // The three optional lists follow the field items in this fixed order, each present
            // only when its load flag was set.
            if (_fLoadPldwIdDeleted)
            {
                idDeleted = new Feat11RgSharepointIdDel();
                idDeleted.Read(reader);
            }



            if (_fLoadPldwIdChanged)
            {
                idChanged = new Feat11RgSharepointIdChange();
                idChanged.Read(reader);
            }
            if (_fLoadPllstclInvalid)
            {
                cellInvalid = new Feat11RgInvalidCells();
                cellInvalid.Read(reader);
            }
        }


        /// <summary>
        /// Mirrors Read's order; optional parts are written only when their flags are set, so each
        /// must be non-null whenever its flag is true, and rgbName must be set because the
        /// parameterless constructor leaves it null.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write((int)lt);
            writer.Write(idList);
            writer.Write(_crwHeader ? (int)1 : 0);
            writer.Write(CrwTotals ? (int)1 : 0);

            writer.Write(idFieldNext);
            writer.Write(cbFsData);

            Contract.Assert(cbFsData == 0x00000040);

            writer.Write(_rupBuild);
            writer.Write(_unused1);

            // Flags are rebuilt from the booleans rather than stored as raw words, so changing any
            // flag field changes the output.
            writer.Write(Ap);
            writer.Write(Qu);

            writer.Write(_lPosStmCache);
            writer.Write(cbStmCache);
            writer.Write(cchStmCache);
            writer.Write((int)lem);

            Contract.Assert(rgbHashParam != null);
            writer.Write(rgbHashParam);

            rgbName.Write(writer);
            // The count comes from the list, cast to 16 bits, and is written before the optional
            // strings to match the read layout.
            ushort cFieldData = (ushort)_fieldData.Count;
            writer.Write(cFieldData);


            if (_fLoadCspName)
            {
                cSpName.Write(writer);
            }
            if (_fLoadEntryId)
            {
                _entryId.Write(writer);
            }


            foreach (var fieldData in _fieldData) fieldData.Write(writer);
            if (_fLoadPldwIdDeleted)
            {
                idDeleted.Write(writer);
            }



            if (_fLoadPldwIdChanged)
            {
                idChanged.Write(writer);
            }
            if (_fLoadPllstclInvalid)
            {
                cellInvalid.Write(writer);
            }

        }

        /// <summary>
        /// Numbers fields from 1 in column order and sets idFieldNext one past the last; three
        /// columns get ids 1, 2, 3 and idFieldNext 4. The id becomes idList and, as a decimal
        /// string, the entry id, which _fLoadEntryId makes Write emit.
        /// </summary>
        public TableFeatureType(AlroRia.Spreadsheet.Table table, int id)
        {


            Debug.WriteLine("todo");
            _fieldData = new List<Feat11FieldDataItem>();
            uint i = 1;

            foreach (var column in table.Columns)
            {
                _fieldData.Add(new Feat11FieldDataItem(column, i++));
            }
            idFieldNext = i;
            idList = (uint)id;
            _crwHeader = true;
            _entryId = (XLUnicodeString)id.ToString();
            _fLoadEntryId = true;
            rgbName = (XLUnicodeString)table.Name;

            _rupBuild = 0x3266;
        }

        /// <summary>
        /// Leaves _fieldData and rgbName null, so Read must run before Write or FieldData are used.
        /// </summary>
        public TableFeatureType()
        {
        }
    }
}
