/*
 * Blip store entry that describes one image. Its body has a fixed 36-byte part: two platform blip
 * types, a 16-byte MD4 digest, a tag, a size, a reference count, a delay offset, a name length and
 * three unused bytes. An optional name and, unless the type is msoblipERROR, the embedded blip
 * record follow it. The blip type itself travels in the header's recInstance. The constructor that
 * takes a blip sets the reference count to 1, uses the blip's type for all three type fields, and
 * takes the size from the blip's full length and the digest from the blip.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using AlroRia.Drawing;
    using System.Diagnostics.Contracts;

    // 2.2.32 OfficeArtFBSE
    internal class OfficeArtFBSE : OfficeArtBStoreContainerFileBlock
    {
        private MSOBLIPTYPE __type;
        private MSOBLIPTYPE _btMacOs;
        private MSOBLIPTYPE _btWin32;
        private int _cRef;
        private OfficeArtBlip _embeddedBlip;
        private uint _foDelay;
        private byte[] _nameData;
        private MD4Digest _rgbUid;
        private uint _size;
        private ushort _tag;
        private byte _unused1;
        private byte _unused2;
        private byte _unused3;

        public OfficeArtFBSE(OfficeArtBlip embeddedBlip)
        {
            this._embeddedBlip = embeddedBlip;
            this._cRef = 1;
            this._btWin32 = embeddedBlip.Type;
            this._btMacOs = embeddedBlip.Type;
            this.type = embeddedBlip.Type;
            // The stored size is the embedded blip's full length, including its record header; the
            // read side checks this.
            this._size = (uint)embeddedBlip.FullByteLength;
            this._rgbUid = embeddedBlip.GetDigest();
        }

        public OfficeArtFBSE()
        {
        }

        private MSOBLIPTYPE type
        {
            get { return this.__type; }
            set { this.__type = value; }
        }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFBSE; }
        }

        protected override byte Version
        {
            get { return 2; }
        }

        // NOT including header size?
        protected override int ByteLength
        {
            get
            {
                int ret = 36 + (this._nameData == null ? 0 : this._nameData.Length);
                if (_embeddedBlip != null) ret += _embeddedBlip.FullByteLength;
                return ret;
            }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            var start = context.BaseStream.Position;

            Contract.Assert(rhrecVer == 2);
            // The header instance carries the blip type for this entry.
            type = (MSOBLIPTYPE)rhrecInstance;
            Contract.Assert(rhrecType == RecType.OfficeArtFBSE);
            Contract.Assert(rhrecType == RecType.OfficeArtFBSE);

            _btWin32 = (MSOBLIPTYPE)context.ReadByte();
            _btMacOs = (MSOBLIPTYPE)context.ReadByte();
            // The type in the header must match the Win32 or the Mac OS type.
            Contract.Assert(type == _btWin32 || type == _btMacOs);

            _rgbUid = new MD4Digest(context.Reader);
            _tag = context.ReadUInt16();
            _size = context.ReadUInt32();
            _cRef = context.ReadInt32();
            _foDelay = context.ReadUInt32();
            _unused1 = context.ReadByte();

            byte cbName = context.ReadByte();
            _unused2 = context.ReadByte();
            _unused3 = context.ReadByte();

            // A name length of zero leaves _nameData null, and later length calculations count
            // that as 0.
            if (cbName > 0)
            {
                _nameData = context.ReadBytes(cbName);
            }
            Contract.Assert(context.BaseStream.Position - start ==
                36 + (_nameData == null ? 0 : _nameData.Length));


            // An msoblipERROR entry has no embedded blip, so _embeddedBlip stays null.
            if (type != MSOBLIPTYPE.msoblipERROR)
            {
                // The next record must be a blip, or this cast throws. Its full length must equal
                // the size read above.
                this._embeddedBlip = (OfficeArtBlip) OfficeArtRecord.ReadRecord(context);
                Contract.Assert(this._embeddedBlip.FullByteLength == _size);

                Contract.Assert(context.BaseStream.Position - start == 
                    36 + (_nameData == null ? 0 :_nameData.Length) + this._embeddedBlip.FullByteLength); 
                // The header length must cover the fixed part, the name and the embedded blip.
                Contract.Assert(this.rhrecLen == 36 + (_nameData == null ? 0 : _nameData.Length) + this._embeddedBlip.FullByteLength); 
            }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            Contract.Assert(rhrecVer == 2);
            // type comes from the header instance, which PrepareHeader fills from type, so the
            // value stays the same.
            type = (MSOBLIPTYPE)rhrecInstance;
            Contract.Assert(rhrecType == RecType.OfficeArtFBSE);
            Contract.Assert(rhrecType == RecType.OfficeArtFBSE);

            context.Write((byte)_btWin32);
            context.Write((byte)_btMacOs);
            Contract.Assert(type == _btWin32 || type == _btMacOs);

            // A digest must exist; the parameterless constructor does not set one, so one has to
            // come from a read.
            Contract.Assert(_rgbUid != null);
            _rgbUid.Write(context.Writer);
            context.Write(_tag);
            // The size is recomputed from the current blip and written as 0 when there is none.
            _size = 0;
            if (_embeddedBlip != null) _size = (uint)_embeddedBlip.FullByteLength;
            context.Write(_size);
            context.Write(_cRef);
            context.Write(_foDelay);
            context.Write(_unused1);

            // The name length is written as a single byte.
            var cbname = (byte)(this._nameData == null ? 0 : this._nameData.Length);
            context.Write(cbname);

            context.Write(_unused2);
            context.Write(_unused3);

            if (_nameData != null) context.Write(_nameData);
            if (_embeddedBlip != null) _embeddedBlip.Write(context);
        }

        protected override void PrepareHeader(ref OfficeArtRecordHeader rh)
        {
            // Stores the blip type in the header instance, where ReadNoHeader expects to find it.
            rh.recInstance = (ushort) type;
        }

        /// <summary>
        /// Needs an embedded blip; entries of type msoblipERROR have none.
        /// </summary>
        public override Picture ToPicture()
        {
            return this._embeddedBlip.ToPicture();
        }
    }
}
