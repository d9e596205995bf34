/*
 * Reads the phonetic extension of a rich string: a fixed 8-byte header, a phonetic-text block,
 * then as many phonetic runs as that block announces. ExtRst drives the read. RPHSSub supplies the
 * run count and its own byte length, and PhRuns reads each 6-byte run. Length adds up the pieces
 * so that the constructor can assert it consumed exactly that many bytes.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System;
    using System.Collections.Generic;

    using System.IO;
    using AlroRia.Spreadsheet.Formats.Biff;
    using System.Linq;
    using System.Diagnostics;
    using System.Diagnostics.Contracts;

    internal class ExtRst
    {
        private ushort cb;
        private ushort reserved;
        private uint phs;
        private RPHSSub rphssub;
        private List<PhRuns> rgphruns;

        public ExtRst(BinaryReader reader)
        {
            long startPosition;

            startPosition = reader.BaseStream.Position;
            Debug.WriteLine("Reading " + this.GetType().ToString());
            reserved = reader.ReadUInt16();
            Contract.Assert(reserved == 1);
            cb = reader.ReadUInt16();
            phs = reader.ReadUInt32();
            rphssub = new RPHSSub();
            rphssub.Read(reader);
            rgphruns = new List<PhRuns>();
            Debug.WriteLine("In reading " + this.GetType() + " " + rphssub.ActualRunCount);
            // The runs follow the phonetic text, so rphssub must be read first to learn crun. A
            // crun of 0 leaves the list empty.
            for (int i = 0; i < rphssub.ActualRunCount; i++)
            {
                rgphruns.Add(new PhRuns(reader));
            }

            // Compares the bytes actually consumed with the computed Length.
            Contract.Assert(reader.BaseStream.Position == startPosition + this.Length);
        }

        public int Length
        {
            get
            {
                // 8 is reserved (2) + cb (2) + phs (4). For example, a 10-byte text block with two
                // runs gives 8 + 10 + 12 = 30.
                var retValue = 8 + rphssub.Length + rgphruns.Sum(r => r.Length); ;
                return retValue;
            }
        }

        public void Write(BinaryWriter writer)
        {
            throw new NotImplementedException();
        }
    }

    internal class PhRuns
    {
        private short ichFirst;
        private short ichMom;
        private short cchMom;

        public PhRuns(BinaryReader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Three 16-bit fields, so every run takes 6 bytes.
        /// </summary>
        public UInt16 Length
		{
			get
			{
                return 6;
			}
		}
    private void Read(BinaryReader reader)
    {
      this.ichFirst = reader.ReadInt16();
      this.ichMom = reader.ReadInt16();
      this.cchMom = reader.ReadInt16();
    }
    }

    internal class RPHSSub
    {
        private ushort crun;
        private ushort cch;
        private LPWideString st;

        internal int ActualRunCount
        {
            get
            {
                return (int)this.crun;
            }
        }

        public int Length
        {
            get
            {
                // 4 is crun (2) + cch (2), plus the bytes the string itself took.
                return 4 + st.ByteCount;
            }
        }

        public void Read(BinaryReader reader)
        {
            crun = reader.ReadUInt16();
            cch = reader.ReadUInt16();
            st = new LPWideString();
            st.Read(reader);
        }
    }
}
