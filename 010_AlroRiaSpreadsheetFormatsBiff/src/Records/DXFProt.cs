/*
 * Protection sub-block stored as a 16-bit word: bit 0 is locked and bit 1 is hidden. Other bits
 * are dropped on read and written as zero, and Locked and Hidden always return a value.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal struct DXFProt
	{
		private bool _fHidden;
		private bool _fLocked;

		public bool? Locked
		{
			get { return _fLocked; }
		}

		public bool? Hidden
		{
			get { return _fHidden; }
		}

		public void Read(BinaryReader reader)
		{
			ushort flags = reader.ReadUInt16();
			_fLocked = (flags & 0x01) != 0;
			_fHidden = (flags & 0x02) != 0;
		}

		public void Write(BinaryWriter writer)
		{
			ushort flags = 0;
			if (_fLocked)
				flags |= 0x01;
			if (_fHidden)
				flags |= 0x02;
			writer.Write(flags);
		}
	}
}
