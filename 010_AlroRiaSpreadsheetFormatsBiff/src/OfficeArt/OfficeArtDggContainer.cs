/*
 * Drawing group container. It holds a required FDGG block, then an optional blip store, primary
 * and tertiary option tables, a colour MRU list and split-menu colours. Reading, writing and
 * ByteLength all visit these parts in the same order with the same null checks, so the length
 * stays in step with the bytes. _splitColors starts as OfficeArtSplitMenuColorContainer.Default,
 * so a container built in code includes it when written; reading replaces it with whatever
 * ReadOptionalRecord returns. GetBlip forwards lookups to the blip store.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Diagnostics.Contracts;
    using System.IO;

    // 2.2.12 OfficeArtDggContainer
    internal class OfficeArtDggContainer : OfficeArtRecord
    {
        private OfficeArtBStoreContainer _blipStore;
        private OfficeArtColorMRUContainer _colorMru;
        private OfficeArtFDGGBlock _drawingGroup;
        private OfficeArtFOPT _drawingPrimaryOptions;
        private OfficeArtTertiaryFOPT _drawingTertiaryOptions;

        /// <summary>
        /// Serializes through Write into a memory stream and returns a copy of the bytes written.
        /// The write context gets null as its second argument.
        /// </summary>
        public byte[] GetBytesNoHeader()
        {
            var m = new MemoryStream();
            using (var writer = new BinaryWriter(m))
            {
                Write(new OfficeArtWriteContext(writer, null));
                writer.Flush();
                // After Flush, the stream position equals the number of bytes written.
                var ret = new byte[m.Position];
                // The position is rewound so that Read copies from the start of the stream.
                m.Position = 0;
                m.Read(ret, 0, ret.Length);
                return ret;
            }
        }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtDggContainer; }
        }

        protected override byte Version
        {
            get { return 15; }
        }

        protected override int ByteLength
        {
            get
            {
                // DrawingGroup has no null check, so it must be set, by reading or by assignment,
                // before the length is asked for.
                var ret = this.DrawingGroup.FullByteLength;
                if (BlipStore != null) ret += BlipStore.FullByteLength;
                if (DrawingPrimaryOptions != null) ret += DrawingPrimaryOptions.FullByteLength;
                if (this._drawingTertiaryOptions != null) ret += this._drawingTertiaryOptions.FullByteLength;
                if (this._colorMru != null) ret += this._colorMru.FullByteLength;
                if (this._splitColors != null) ret += this._splitColors.FullByteLength;
                return ret;
            }
        }

        public OfficeArtBStoreContainer BlipStore
        {
            get { return this._blipStore; }
            set { this._blipStore = value; }
        }

        public OfficeArtFDGGBlock DrawingGroup
        {
            get { return this._drawingGroup; }
            set { this._drawingGroup = value; }
        }

        public OfficeArtFOPT DrawingPrimaryOptions
        {
            get { return this._drawingPrimaryOptions; }
            set { this._drawingPrimaryOptions = value; }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            Contract.Assert(rhrecVer == 15);
            Contract.Assert(rhrecInstance == 0);
            Contract.Assert(rhrecType == RecType.OfficeArtDggContainer
                );

            // The FDGG block is required and comes first; the optional parts follow in the order
            // the fields are written back.
            DrawingGroup = new OfficeArtFDGGBlock();
            DrawingGroup.Read(context);
            BlipStore = context.ReadOptionalRecord<OfficeArtBStoreContainer>(RecType.OfficeArtBStoreContainer);
            DrawingPrimaryOptions = context.ReadOptionalRecord<OfficeArtFOPT>(RecType.OfficeArtFOPT);
            this._drawingTertiaryOptions = context.ReadOptionalRecord<OfficeArtTertiaryFOPT>(RecType.OfficeArtTertiaryFOPT);
            this._colorMru = context.ReadOptionalRecord<OfficeArtColorMRUContainer>(RecType.OfficeArtColorMRUContainer);
            this._splitColors = context.ReadOptionalRecord<OfficeArtSplitMenuColorContainer>(RecType.OfficeArtSplitMenuColorContainer);
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 15);
            Contract.Assert(rhrecInstance == 0);
            Contract.Assert(rhrecType == RecType.OfficeArtDggContainer);

            DrawingGroup.Write(context);
            if (BlipStore != null) BlipStore.Write(context);
            if (DrawingPrimaryOptions != null) DrawingPrimaryOptions.Write(context);
            if (this._drawingTertiaryOptions != null) this._drawingTertiaryOptions.Write(context);
            if (this._colorMru != null) this._colorMru.Write(context);
            if (this._splitColors != null) this._splitColors.Write(context);
        }

        /// <summary>
        /// Requires a blip store. The id is passed on unchanged, and how it maps to an entry is up
        /// to OfficeArtBStoreContainer.GetBlip.
        /// </summary>
        public OfficeArtBStoreContainerFileBlock GetBlip(int blipId)
        {
            Contract.Assert(BlipStore != null);
            var r = this.BlipStore.GetBlip(blipId);
            return r;
        }
        /// <summary>
        /// The default instance is written unless a read replaces this field.
        /// </summary>
        private OfficeArtSplitMenuColorContainer _splitColors = OfficeArtSplitMenuColorContainer.Default;
    }
}
