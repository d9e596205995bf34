/*
 * Converts an icon set to and from its binary conditional-format form. The writing constructor
 * copies the icon set type, the reverse flag and the inverse of ValueVisible, and adds one
 * CFMStateItem per threshold object. Read parses the header and the states, and ToIconSet builds a
 * new IconSet from them. Both directions use one layout: a two-byte field, a one-byte field, the
 * state count, the icon set type, a flag byte and then the states.
 */
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Internals;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.Contracts;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFMultistate : CFBase
    {

        private UInt16 unused;
        private byte reserved1;
        private AlroRia.Spreadsheet.IconSetType iIconSet;
        private bool fIconOnly;
        private bool reserved2;
        private bool fReverse;
        private readonly List<CFMStateItem> rgStates = new List<CFMStateItem>();
        
        public CFMultistate(AlroRia.Spreadsheet.IconSet iconSet, BiffWriterWorkbookContext context, Cell cell)
        {
            this.iIconSet = iconSet.Type;
            this.fReverse = iconSet.Reverse;
            // Stored inverted, because the format records that only icons show while the model
            // records whether values are visible.
            this.fIconOnly = !iconSet.ValueVisible;
            foreach (var item in iconSet.Objects)
                rgStates.Add(new CFMStateItem(item, context, cell));
        }

        public CFMultistate()
        {
        }
        public AlroRia.Spreadsheet.IconSet ToIconSet(BiffReaderWorksheetContext context)
        {
            AlroRia.Spreadsheet.IconSet iconSet = new AlroRia.Spreadsheet.IconSet();
            iconSet.Type = this.iIconSet;
            iconSet.Reverse = fReverse;
            iconSet.ValueVisible = !fIconOnly;
            foreach (var item in rgStates)
                iconSet.Objects.Add(item.ToObject(context));

            return iconSet;
        }

        public override void Read(System.IO.BinaryReader reader)
        {
            unused = reader.ReadUInt16();
            reserved1 = reader.ReadByte();
            // The state count is a single byte and sets how many states the loop below reads.
            byte cbStates = reader.ReadByte();
            iIconSet = (AlroRia.Spreadsheet.IconSetType) reader.ReadByte();
            byte flags = reader.ReadByte(); 
            fIconOnly = (flags & 0x01) != 0;
            reserved2 = (flags & 0x02) != 0;
            fReverse = (flags  & 0x04) != 0;
            // Checks that the flag byte has no bits beyond 0x1, 0x2 and 0x4.
            Contract.Assert(flags == Abc);
            rgStates.Clear();
            for (int i = 0; i < cbStates; i++)
            {
                CFMStateItem item = new CFMStateItem();
                item.Read(reader);
                rgStates.Add(item);
            }
        }

        /// <summary>
        /// fIconOnly is bit 0x1, reserved2 is 0x2 and fReverse is 0x4, so reversed icons with
        /// values hidden give 5.
        /// </summary>
        private byte Abc
        {
            get
            {
                byte a = 0;
                if (fIconOnly) a |= 0x1;
                if (reserved2) a |= 0x2;
                if (fReverse) a |= 0x4;
                return a;
            }
        }

        public override void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(unused);
            writer.Write(reserved1);
            // The count field is one byte, so the list size is cast down before it is written, and
            // the states follow in list order.
            byte cbStates = (byte) rgStates.Count;
            writer.Write(cbStates);
            writer.Write((byte) iIconSet);
            writer.Write(Abc);
            foreach (var item in rgStates) item.Write(writer);
        }
    }
}
