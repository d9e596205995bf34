/*
 * Reads and writes the parts that make up table feature data: per-column field data items, with
 * their optional auto-filter, XML map, formula and total parts, plus id and invalid-cell lists.
 * Each type reads its fields in stream order, and its Write emits them in that same order.
 * Feat11FieldDataItem is the hub. A 16-bit flag word, together with the list type and header flags
 * the caller passes in, decides which optional parts follow its fixed fields. Lists are stored as
 * a 16-bit count followed by that many entries.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using AlroRia.Spreadsheet.Extensibility;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// One cell given as a 32-bit row index and a 32-bit field index, 8 bytes in all.
    /// </summary>
    internal class Feat11CellStruct
    {
        private UInt32 idxRow;
        private UInt32 idxField;

        public void Read(BinaryReader reader)
        {
            idxRow = reader.ReadUInt32();
            idxField = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(idxRow);
            writer.Write(idxField);
        }
    }

    internal class Feat11FdaAutoFilter
    {
        private BiffAutoFilter recAutoFilter = new BiffAutoFilter();

        /// <summary>
        /// Written back exactly as read; an instance built with the parameterless constructor
        /// writes 0xffff.
        /// </summary>
        private ushort unused = 0xffff;

        public Feat11FdaAutoFilter(BinaryReader reader)
        {
            // Byte length of the filter record that comes after the 2-byte field below; it is
            // asserted to be at most 2080.
            UInt32 cbAutoFilter = reader.ReadUInt32();
            Contract.Assert(cbAutoFilter <= 2080);
            unused = reader.ReadUInt16();

            recAutoFilter = new BiffAutoFilter();
            // The filter is passed its byte length because its size varies.
            recAutoFilter.Read(reader, cbAutoFilter);
        }

        public Feat11FdaAutoFilter()
        {
        }

        public void Write(BinaryWriter writer)
        {
            // The length prefix is taken from recAutoFilter.Length at write time rather than kept
            // from Read.
            UInt32 cbAutoFilter = (UInt32)recAutoFilter.Length;
            Contract.Assert(cbAutoFilter <= 2080);
            writer.Write(cbAutoFilter);
            writer.Write(unused);
            recAutoFilter.Write(writer);
        }
    }

    internal class Feat11FieldDataItem
    {
        private Feat11FdaAutoFilter _autoFilter;
        private uint _cbFmtAgg;
        private uint _cbFmtInsertRow;
        private CachedDiskHeader _dskHdrCache;
        private DXFN12List _dxfFmtAgg;
        private DXFN12List _dxfFmtInsertRow;
        private uint _istnAgg = uint.MaxValue;
        private uint _istnInsertRow = uint.MaxValue;
        private bool _fAutoCreateCalcCol;
        private bool _fAutoFilterHidden;
        private bool _fLoadFmla;
        private bool _fLoadTotalArray;
        private bool _fLoadTotalFmla;
        private bool _fLoadTotalStr;
        private bool _fLoadXmapi;
        private bool _fSaveStyleName;
        private Feat11Fmla _fmla;
        private uint _idField;

        public XLUnicodeString _strFieldName;

        private AggregationFunction _ilta;
        private uint _lfdt;
        private SOMITEM _lfxidt;
        private uint? _qsif;
        private bool _reserved2;
        private Feat11XMap _rgXmap;
        private XLUnicodeString _strCaption;
        /// <summary>
        /// Records whether a caption exists. Read skips the caption for single-cell lists, and
        /// Write has to skip it too.
        /// </summary>
        private bool has_strCaption = false;
        private XLUnicodeString _strTotal;
        private Feat11TotalFmla _totalFmla;
        private bool _unused1;
        private bool _unused12;
        private ushort _unused2;
        private Feat11WSSListInfo _wssInfo;

        /// <summary>
        /// Builds an item for a table column with a caption, an id and an empty auto-filter. Write
        /// will therefore set flag bit 0x0001 and emit the filter.
        /// </summary>
        public Feat11FieldDataItem(AlroRia.Spreadsheet.TableColumn column, uint id)
        {
            _strCaption = column.Name;
            has_strCaption = true;
            _idField = id;
            _autoFilter = new Feat11FdaAutoFilter();
        }

        /// <summary>
        /// Holds bits 0xf000 of the flag word, which have no field of their own. They are kept so
        /// that GetAk can rebuild the word that was read.
        /// </summary>
        private ushort _akRemainder;

        public Feat11FieldDataItem()
        {
        }

        /// <summary>
        /// Rebuilds the 16-bit flag word from the booleans; autoFilter is passed in because it is
        /// not stored as a field. For example, a read word of 0x1009 gives remainder 0x1000 with
        /// the auto-filter and _fLoadFmla flags set, and GetAk(true) returns 0x1000 | 0x0001 |
        /// 0x0008 = 0x1009.
        /// </summary>
        protected ushort GetAk(bool autoFilter)
        {
            ushort ak = this._akRemainder;
            if (autoFilter)
                ak |= 0x0001;
            if (_fAutoFilterHidden)
                ak |= 0x0002;
            if (_fLoadXmapi)
                ak |= 0x0004;
            if (_fLoadFmla)
                ak |= 0x0008;
            if (_unused1)
                ak |= 0x0010;
            if (_unused12)
                ak |= 0x0020;
            if (_reserved2)
                ak |= 0x0040;
            if (_fLoadTotalFmla)
                ak |= 0x0080;
            if (_fLoadTotalArray)
                ak |= 0x0100;
            if (_fSaveStyleName)
                ak |= 0x0200;
            if (_fLoadTotalStr)
                ak |= 0x0400;
            if (_fAutoCreateCalcCol)
                ak |= 0x0800;

            return ak;
        }

        public string Caption
        {
            get
            {
                return this._strCaption;
            }
        }

        public string StrFieldName
        {
            get
            {
                return _strFieldName;
            }
        }

        /// <summary>
        /// lt chooses the list-type tail: SharePoint info, or a 32-bit value for external data.
        /// fSingleCell decides whether the caption appears, and fSingleCell together with crwHeader
        /// decides whether the cached header appears. The optional parts must be read in this order
        /// because each one starts where the previous one ended.
        /// </summary>
        public void Read(BinaryReader reader, SourceType lt, bool crwHeader, bool fSingleCell, SourceType sourceType)
        {
            _idField = reader.ReadUInt32();
            _lfdt = reader.ReadUInt32();
            _lfxidt = (SOMITEM)reader.ReadUInt32();
            // For LTXML sources, any SOMITEM value is accepted here.
            Contract.Assert(sourceType == SourceType.LTXML || Enum.IsDefined(typeof(SOMITEM), _lfxidt));
            _ilta = (AggregationFunction)reader.ReadInt32();
            Contract.Assert(Enum.IsDefined(typeof(AggregationFunction), _ilta));
            _cbFmtAgg = reader.ReadUInt32();
            _istnAgg = reader.ReadUInt32();
            // Bits 0x0001 through 0x0800 each map to one flag; the top four bits go into
            // _akRemainder.
            ushort ak = reader.ReadUInt16();
            bool autoFilter = (ak & 0x0001) != 0;
            _fAutoFilterHidden = ((ak & 0x0002) != 0);
            _fLoadXmapi = ((ak & 0x0004) != 0);
            _fLoadFmla = ((ak & 0x0008) != 0);
            _unused1 = ((ak & 0x0010) != 0);
            _unused12 = ((ak & 0x0020) != 0);
            _reserved2 = ((ak & 0x0040) != 0);
            _fLoadTotalFmla = ((ak & 0x0080) != 0);
            _fLoadTotalArray = ((ak & 0x0100) != 0);
            _fSaveStyleName = ((ak & 0x0200) != 0);
            _fLoadTotalStr = ((ak & 0x0400) != 0);
            _fAutoCreateCalcCol = ((ak & 0x0800) != 0);
            _akRemainder = (ushort)(ak & 0xf000);
            // Checks that GetAk rebuilds exactly the word just read, so that Write will emit it
            // unchanged.
            Contract.Assert(GetAk(autoFilter) == ak);

            _unused2 = reader.ReadUInt16();
            _cbFmtInsertRow = reader.ReadUInt32();
            _istnInsertRow = reader.ReadUInt32();

            _strFieldName = new XLUnicodeString();
            _strFieldName.Read(reader);
            // Single-cell lists carry no caption.
            if (!fSingleCell)
            {
                _strCaption = new XLUnicodeString();
                this.has_strCaption = true;
                _strCaption.Read(reader);
            }

            // A byte count of zero means no aggregate formatting follows; the same rule applies to
            // the insert-row formatting below.
            if (_cbFmtAgg != 0)
            {
                _dxfFmtAgg = new DXFN12List(reader, (int)_cbFmtAgg);
            }
            if (_cbFmtInsertRow != 0)
                _dxfFmtInsertRow = new DXFN12List(reader, (int)_cbFmtInsertRow);

            if (autoFilter)
                this._autoFilter = new Feat11FdaAutoFilter(reader);

            if (_fLoadXmapi)
                this._rgXmap = new Feat11XMap(reader);

            if (_fLoadFmla)
                _fmla = new Feat11Fmla(reader);

            if (_fLoadTotalFmla)
                _totalFmla = new Feat11TotalFmla(reader);

            if (_fLoadTotalStr)
            {
                this._strTotal = new XLUnicodeString();
                _strTotal.Read(reader);
            }

            // lt picks the tail here, while sourceType only loosened the SOMITEM check above.
            if (lt == SourceType.LTSHAREPOINT)
                _wssInfo = new Feat11WSSListInfo(reader);

            if (lt == SourceType.LTEXTERNALDATA)
                _qsif = reader.ReadUInt32();

            // The cached header is present only when neither crwHeader nor fSingleCell is set.
            if (!crwHeader && !fSingleCell)
                _dskHdrCache = new CachedDiskHeader(reader);
        }

        /// <summary>
        /// Uses the same order as Read. An optional part is written when its field is non-null or
        /// its flag is set, and Read fills those fields under the same conditions.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(_idField);
            writer.Write(_lfdt);
            writer.Write((uint)_lfxidt);
            writer.Write((int)_ilta);
            writer.Write(_cbFmtAgg);
            writer.Write(_istnAgg);
            // The auto-filter bit comes from whether _autoFilter exists, not from a stored flag.
            writer.Write(GetAk((_autoFilter != null)));
            writer.Write(_unused2);
            writer.Write(_cbFmtInsertRow);
            writer.Write(_istnInsertRow);

            _strFieldName.Write(writer);
            // has_strCaption matches Read skipping the caption for single-cell lists.
            if (has_strCaption)
            {
                _strCaption.Write(writer);
            }

            if (_cbFmtAgg != 0)
            {
                _dxfFmtAgg.Write(writer);
            }

            if (_cbFmtInsertRow != 0)
                _dxfFmtInsertRow.Write(writer);

            if (_autoFilter != null)
                _autoFilter.Write(writer);

            if (_fLoadXmapi)
                this._rgXmap.Write(writer);

            if (_fLoadFmla)
                _fmla.Write(writer);

            if (_fLoadTotalFmla)
                _totalFmla.Write(writer);

            if (_fLoadTotalStr)
            {
                _strTotal.Write(writer);
            }

            if (_wssInfo != null)
                _wssInfo.Write(writer);

            if (_qsif != null)
                writer.Write(_qsif.Value);

            if (_dskHdrCache != null)
                _dskHdrCache.Write(writer);
        }
    }

    internal class Feat11Fmla
    {
        public Feat11Fmla(BinaryReader reader)
        {
            throw new NotImplementedException();
        }

        public void Write(BinaryWriter writer)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// In a discontinuous range
    /// </summary>
    internal class Feat11RgInvalidCells
    {
        private List<Feat11CellStruct> rgCellInvalid = null;

        public void Read(BinaryReader reader)
        {
            // A 16-bit count followed by that many 8-byte cells; a count of 0 gives an empty list.
            UInt16 cCellInvalid = reader.ReadUInt16();

            rgCellInvalid = new List<Feat11CellStruct>();
            for (int i = 0; i < cCellInvalid; i++)
            {
                Feat11CellStruct cell = new Feat11CellStruct();
                cell.Read(reader);
                rgCellInvalid.Add(cell);
            }
        }

        public void Write(BinaryWriter writer)
        {
            // The count is narrowed to 16 bits to match the prefix Read expects.
            UInt16 cCellInvalid = (ushort)rgCellInvalid.Count;
            writer.Write(cCellInvalid);

            foreach (Feat11CellStruct cell in rgCellInvalid)
                cell.Write(writer);
        }
    }

    internal class Feat11RgSharepointIdChange
    {
        private List<uint> rgId = null;
        public void Read(BinaryReader reader)
        {
            // A 16-bit count followed by that many 32-bit ids.
            UInt16 cReId = reader.ReadUInt16();
            rgId = new List<uint>();
            for (int i = 0; i < cReId; i++)
            {
                rgId.Add(reader.ReadUInt32());
            }
        }

        public void Write(BinaryWriter writer)
        {
            UInt16 cReId = (ushort)rgId.Count;
            writer.Write(cReId);

            foreach (uint id in rgId)
                writer.Write(id);
        }
    }

    internal class Feat11RgSharepointIdDel
    {
        private List<uint> rgId = null;
        public void Read(BinaryReader reader)
        {
            // Same layout as the id-change list: a 16-bit count, then 32-bit ids.
            UInt16 cReId = reader.ReadUInt16();
            rgId = new List<uint>();
            for (int i = 0; i < cReId; i++)
            {
                rgId.Add(reader.ReadUInt32());
            }
        }

        public void Write(BinaryWriter writer)
        {
            UInt16 cReId = (ushort)rgId.Count;
            writer.Write(cReId);
            foreach (uint id in rgId)
                writer.Write(id);
        }
    }

    internal class Feat11TotalFmla
    {
        public Feat11TotalFmla(BinaryReader reader)
        {
            throw new NotImplementedException();
        }

        public void Write(BinaryWriter writer)
        {
            throw new NotImplementedException();
        }
    }

    internal class Feat11WSSListInfo
    {
        public Feat11WSSListInfo(BinaryReader reader)
        {
            throw new NotImplementedException();
        }

        public void Write(BinaryWriter writer)
        {
            throw new NotImplementedException();
        }
    }

    internal class Feat11XMap
    {
        private List<Feat11XMapEntry> rgXmap = new List<Feat11XMapEntry>();
        public Feat11XMap(BinaryReader reader)
        {
            // A 16-bit count, then that many entries, each holding a flag word, a map id and a
            // path string.
            ushort cXml = reader.ReadUInt16();
            for (int i = 0; i < cXml; i++)
            {
                Feat11XMapEntry entry = new Feat11XMapEntry();
                entry.Read(reader);
                rgXmap.Add(entry);
            }
        }

        public void Write(BinaryWriter writer)
        {
            ushort cXml = (ushort)rgXmap.Count;
            writer.Write((ushort)rgXmap.Count);
            foreach (Feat11XMapEntry entry in rgXmap)
                entry.Write(writer);
        }
    }

    internal class Feat11XMapEntry
    {
        private bool fLoadXMap;
        private bool fCanBeSingle;
        private Feat11XMapEntry2 details;

        public void Read(BinaryReader reader)
        {
            // Only bits 0x2 and 0x4 are kept, so any other bit in this word is written back as 0.
            uint abcd = reader.ReadUInt32();
            fLoadXMap = ((abcd & 0x00000002) != 0);
            fCanBeSingle = ((abcd & 0x00000004) != 0);

            details = new Feat11XMapEntry2();
            details.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.Abcd);
            this.details.Write(writer);
        }

        /// <summary>
        /// Rebuilds the flag word from the two kept bits; with both set it gives 0x6.
        /// </summary>
        protected uint Abcd
        {
            get
            {
                uint value = 0;
                if (this.fLoadXMap)
                    value |= 0x00000002;
                if (this.fCanBeSingle)
                    value |= 0x00000004;

                return value;
            }
        }
    }

    internal class Feat11XMapEntry2
    {
        private uint dwMapId;
        private XLUnicodeString rgbXPath;

        public void Read(BinaryReader reader)
        {
            dwMapId = reader.ReadUInt32();
            rgbXPath = new XLUnicodeString();
            rgbXPath.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(dwMapId);
            rgbXPath.Write(writer);
        }
    }
}
