/*
 * Reads and writes list box data inside an object record. After type 0x0013 come a continuation
 * size, a formula, the line count, the selected index, a packed flags byte, one more byte and an
 * edit id. Dropdown data follows only for dropdown objects, the line strings only when _fValidPlex
 * is set, and one selection byte per line only when _wListSelType is nonzero. Write uses the same
 * conditions, except that it writes drop data whenever that data exists; after Read, this matches
 * the object type.
 */
using System.Collections.Generic;
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtLbsData
    {
        ushort _cLines;
        ushort _cbFContinued;
        LbsDropData _dropData;

        readonly List<XLUnicodeString> _rgLines = new List<XLUnicodeString>();

        readonly List<bool> _bsels = new List<bool>();
        bool _fNo3D;
        bool _fUseCb;
        bool _fValidIds;
        bool _fValidPlex;
        ObjFmla _fmla;
        ushort _iSel;
        ushort _idEdit;
        byte _lct;
        bool _reserved;
        bool _unused;
        byte _wListSelType;

        public void Read(BinaryReader reader, FtCmoObjectType ot)
        {
            ushort ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x0013);
            // Not checked against a fixed size, unlike most of the other sub-records.
            _cbFContinued = reader.ReadUInt16();
            _fmla = new ObjFmla();
            _fmla.Read(reader, false);
            _cLines = reader.ReadUInt16();
            _iSel = reader.ReadUInt16();
            byte flags = reader.ReadByte();
            _fUseCb = (flags & 0x01) != 0;
            _fValidPlex = (flags & 0x02) != 0;
            _fValidIds = (flags & 0x04) != 0;
            _fNo3D = (flags & 0x08) != 0;
            // Bits 4-5. For example, flags 0x2A sets _fValidPlex and _fNo3D, and gives
            // _wListSelType = (0x2A >> 4) & 3 = 2.
            _wListSelType = (byte)((flags >> 4) & 3);
            _unused = (flags & 0x40) != 0;
            _reserved = (flags & 0x80) != 0;
            _lct = reader.ReadByte();
            _idEdit = reader.ReadUInt16();

            if (ot == FtCmoObjectType.DropdownList)
            {
                _dropData = new LbsDropData();
                _dropData.Read(reader);
            }

            _rgLines.Clear();

            if (_fValidPlex)
            for (int i = 0; i < _cLines; i++)
            {
                XLUnicodeString str;
                str = new XLUnicodeString();
                str.Read(reader);
                _rgLines.Add(str);
            }

            if (_wListSelType != 0)
            {
                // _bsels is cleared only when this branch runs, so a read with a zero selection
                // type keeps the old entries, which Write then skips.
                _bsels.Clear();
                for (int i = 0; i < _cLines; i++)
                {
                    _bsels.Add(reader.ReadByte() != 0);
                }
            }
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)0x13);
            writer.Write(_cbFContinued);
            _fmla.Write(writer);
            writer.Write(_cLines);
            writer.Write(_iSel);
            byte flags = 0;
            if (_fUseCb) flags |= 0x01;
            if (_fValidPlex) flags |= 0x02;
            if (_fValidIds) flags |= 0x04;
            if (_fNo3D) flags |= 0x08;
            flags |= (byte)(_wListSelType << 4);
            if (_unused) flags |= 0x40;
            if (_reserved) flags |= 0x80;
            writer.Write(flags);
            writer.Write(_lct);
            writer.Write(_idEdit);
            if (_dropData != null)
                _dropData.Write(writer);

            if (_fValidPlex)
            {
                // Writes every entry in the list rather than _cLines of them; the two must agree
                // for the output to read back.
                foreach (XLUnicodeString item in _rgLines)
                    item.Write(writer);
            }

            if (_wListSelType != 0)
            {
                foreach (bool item in _bsels)
                {
                    writer.Write(item ? (byte)1 : (byte)0);
                }
            }
        }
    }

}
