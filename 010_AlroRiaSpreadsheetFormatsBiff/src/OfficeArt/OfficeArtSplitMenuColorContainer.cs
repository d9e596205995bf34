/*
 * Represents the split-menu color record, which holds exactly four MSOCR entries under a header
 * with version 0, instance 4 and a 16-byte length. Default builds the four fixed entries, and
 * reading and writing both assert those header values. The body length is computed from the entry
 * size while PrepareHeader hard-codes 0x10. The two agree only when each entry is 4 bytes: 4 × 4 =
 * 16.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal class OfficeArtSplitMenuColorContainer : OfficeArtRecord
    {
        #region Fields

        readonly List<MSOCR> smca = new List<MSOCR>();

        #endregion

        #region Properties

        public override RecType RecordType { get { return RecType.OfficeArtSplitMenuColorContainer; } }

        /// <summary>
        /// Each call builds a new instance, so callers never share one color list.
        /// </summary>
        internal static OfficeArtSplitMenuColorContainer Default
        {
            get
            {
                var toreturn = new OfficeArtSplitMenuColorContainer();
                toreturn.smca.AddRange(GetDefaultColors);
                return toreturn;
            }
        }

        private static IEnumerable<MSOCR> GetDefaultColors
        {
            get
            {
                yield return MSOCR.FromRGBI(13, 0, 0, true);
                yield return MSOCR.FromRGBI(12, 0, 0, true);
                yield return MSOCR.FromRGBI(23, 0, 0, true);
                yield return MSOCR.FromRGBI(247, 0, 0, false);
            }
        }
        #endregion

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(rhrecVer == 0x0000);
            Contract.Assert(rhrecInstance == 0x0004);
            Contract.Assert(rhrecLen == 0x00000010);
            // Exactly four entries are read, a count that comes from the fixed layout rather than
            // from rhrecLen.
            for (int i = 0; i < 4; i++)
                {
                    MSOCR smc = new MSOCR();
                    smc.Read(context.Reader);
                    smca.Add(smc);
                }
        }

        protected override byte Version
        {
            get { return 0x00; }
        }

        protected override int ByteLength
        {
            get { return 4*MSOCR.ByteLength; }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 0x0000);
            Contract.Assert(rhrecInstance == 0x0004);
            Contract.Assert(rhrecLen == 0x00000010);
            // A list holding anything other than four entries fails this check before anything is
            // written.
            Contract.Assert(smca.Count == 4);
            foreach (MSOCR smc in smca)
            {
                smc.Write(context.Writer);
            }
        }

        /// <summary>
        /// The header values are fixed rather than derived, and they match the assertions in
        /// ReadNoHeader and WriteNoHeader.
        /// </summary>
        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            rh.recVer = 0;
            rh.recInstance = 4;
            rh.recLen = 0x00000010;
        }
    }
}
