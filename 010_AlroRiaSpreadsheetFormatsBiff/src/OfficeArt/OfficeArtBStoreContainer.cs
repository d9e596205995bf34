/*
 * Holds an ordered list of file-block records and reads or writes them as the body of one
 * OfficeArt container record. On read, the header's recInstance gives how many child records
 * follow, and each is parsed through ReadRecord and appended in order. On write, PrepareHeader
 * stores the list count back into recInstance so the same loop can read the output again. The body
 * length is the sum of each child's FullByteLength, and GetBlip finds a block by its 1-based
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;


namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtBStoreContainer : OfficeArtRecord
    {
        public override RecType RecordType
        {
            get { return RecType.OfficeArtBStoreContainer; }
        }

        readonly List<OfficeArtBStoreContainerFileBlock> _rgfb = new List<OfficeArtBStoreContainerFileBlock>();

        public OfficeArtBStoreContainer()
        { }


        public OfficeArtBStoreContainer(IEnumerable<OfficeArtBStoreContainerFileBlock> blocks)
        {
            _rgfb.AddRange(blocks);
        }

        /// <summary>
        /// Each OfficeArtFBSE is added directly to the list, so the type must convert to
        /// OfficeArtBStoreContainerFileBlock.
        /// </summary>
        public OfficeArtBStoreContainer(IEnumerable<OfficeArtFBSE> blocks)
        {
            foreach (var item in blocks)
                _rgfb.Add(item);
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(rhrecType == RecType.OfficeArtBStoreContainer);
            Contract.Assert(rhrecVer == 0x0F);

            var posn = context.BaseStream.Position;

            // Clearing first means a second read replaces the blocks instead of adding to them.
            _rgfb.Clear();

            for (int i = 0; i < rhrecInstance; i++)
            {
                var block = (OfficeArtBStoreContainerFileBlock)ReadRecord(context);
                _rgfb.Add(block);
            }

            var end = context.BaseStream.Position;
            // Checks that the children used up exactly the body length stated in the header.
            Contract.Assert(end - posn == rhrecLen);
        }

        protected override byte Version
        {
            get { return 0x0F; }
        }

        protected override int ByteLength
        {
            get { return _rgfb.Sum(item => item.FullByteLength); }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 0x0F);
            Contract.Assert(rhrecType == RecType.OfficeArtBStoreContainer);

            foreach (var block in _rgfb)
                block.Write(context);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            rh.recInstance = (ushort)_rgfb.Count;
        }

        public OfficeArtBStoreContainerFileBlock GetBlip(int blipId)
        {
            // Ids start at 1: blipId 1 returns the first block, and 0 or a value above the count
            // throws from the list indexer.
            return _rgfb[blipId - 1];
        }
    }
}
