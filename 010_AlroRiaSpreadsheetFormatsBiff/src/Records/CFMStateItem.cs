/*
 * Stores one icon-set threshold as a CFVO, a byte flag for whether the comparison includes
 * equality, and four trailing bytes. The writing constructor copies GreaterThanOrEqual into the
 * flag. ToObject sets it back on the converted value object.
 */
using AlroRia.Spreadsheet.Internals;
using System;
using System.IO;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFMStateItem : CFBase
    {
        private CFVO cfvo;
        private bool fEqual;
        private UInt32 unused;

        public CFMStateItem(AlroRia.Spreadsheet.ConditionalFormatValueObject item, BiffWriterWorkbookContext context, Cell cell)
        {
            this.fEqual = item.GreaterThanOrEqual;
            cfvo = new CFVO(item, context, cell);
        }


        public CFMStateItem()
		{
		}

        public override void Read(System.IO.BinaryReader reader)
        {
            cfvo = new CFVO();
            cfvo.Read(reader);
            fEqual = reader.ReadByte() != 0;
            // The trailing four bytes are kept and written back, and a new item writes zero.
            unused = reader.ReadUInt32();
        }

        public override void Write(System.IO.BinaryWriter writer)
        {
            cfvo.Write(writer);
            // The flag is written as 1 or 0, and Read treats any nonzero byte as true.
            writer.Write((byte) (this.fEqual ? 1 : 0));
            writer.Write(unused);
        }

        public AlroRia.Spreadsheet.ConditionalFormatValueObject ToObject(BiffReaderWorksheetContext context)
        {
            var obj = cfvo.ToCondition(context);
            obj.GreaterThanOrEqual = fEqual;
            return obj;
        }
    }
}
