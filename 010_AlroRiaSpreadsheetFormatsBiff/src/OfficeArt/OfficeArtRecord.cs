/*
 * Base class for OfficeArt records, each stored as a fixed header followed by a body that a
 * subclass reads and writes. A record is read in one of two ways: Read fills an existing instance,
 * and ReadRecord builds one from the header's type through a factory. Both then take the parent
 * from the context, push the record onto the ancestor stack while the subclass reads its body, pop
 * it, and run a post-read hook. Write takes the header's type, length and version from the
 * subclass, writes header and body, and asserts that the byte count matches FullByteLength.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using AlroRia.Spreadsheet.Formats.Biff.Records;


namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    [ContractClass(typeof(OfficeArtRecord.OfficeArtRecordContract))]
    internal abstract class OfficeArtRecord // : Record
    {
        /// <summary>
        /// Header of this record: set during reading, and refilled from RecordType, ByteLength and
        /// Version on every Write before it is written out.
        /// </summary>
        internal OfficeArtRecordHeader rh;

        /// <summary>
        /// These accessors expose the header fields to subclasses, so body code can use values such
        /// as the declared length or instance read from the stream.
        /// </summary>
        protected ushort rhrecInstance { get { return rh.recInstance; } }

        protected byte rhrecVer { get { return rh.recVer; } }

        protected RecType rhrecType { get { return rh.recType; } }

        protected UInt32 rhrecLen { get { return rh.recLen; } }

        public abstract RecType RecordType { get; }

        Boolean inCheck = false;

        /// <summary>
        /// Reads the header and then the body into this instance; the header's type must match this
        /// subclass's RecordType.
        /// </summary>
        public void Read(OfficeArtReadContext context)
        {
            // Hands ReadWriteChecker the context, this instance, and lambdas that call Read and
            // Write; this happens before any header bytes are consumed.
            ReadWriteChecker.CheckOfficeArtClass(
                (t, r) => t.Read(r),
                (t, w) => t.Write(w),
                context, this);

            rh = new OfficeArtRecordHeader();
            rh.Read(context.Reader);
            Int64 start = context.BaseStream.Position;
            Contract.Assert(rh.recType == RecordType);

            ReadNoHeaderW(context);
        }

        /// <summary>
        /// The order matters. Parent is taken from the context before this record is pushed, so it
        /// reflects the enclosing record. Records read inside ReadNoHeader then see this one on the
        /// stack. The pop comes before PostReadNoHeader, so the hook runs with the stack as it was
        /// at entry.
        /// </summary>
        private void ReadNoHeaderW(OfficeArtReadContext context)
        {
            Parent = context.GetParent();
            context.Ancestors.Push(this);
            ReadNoHeader(context);
            context.Ancestors.Pop();
            PostReadNoHeader(context);
        }

        OfficeArtRecord jr;
        /// <summary>
        /// Set only while reading; a record that was never read keeps the default null.
        /// </summary>
        public OfficeArtRecord Parent
        {
            get
            {
                return jr;
            }
            private set
            {
                jr = value;
            }
        }

        protected abstract void ReadNoHeader(OfficeArtReadContext context);
        /// <summary>
        /// Optional hook that runs after the body is read and this record has left the ancestor
        /// stack.
        /// </summary>
        protected virtual void PostReadNoHeader(OfficeArtReadContext context){}

        /// <summary>
        /// Maps a header type to a new, empty record instance. OfficeArtUnknown and any type
        /// without a case throw NotSupportedException. Both JPEG blip types produce
        /// OfficeArtBlipJPEG.
        /// </summary>
        static OfficeArtRecord CreateRecord(RecType recType)
        {
            switch (recType)
            {
                case RecType.OfficeArtUnknown:
                    throw new NotSupportedException();

                case RecType.OfficeArtFOPT:
                    return new OfficeArtFOPT();

                case RecType.OfficeArtBStoreContainer:
                    return new OfficeArtBStoreContainer();

                case RecType.OfficeArtDggContainer:
                    return new OfficeArtDggContainer();

                case RecType.OfficeArtFBSE:
                    return new OfficeArtFBSE();

                case RecType.OfficeArtFDGGBlock:
                    return new OfficeArtFDGGBlock();

                case RecType.OfficeArtSpContainer:
                    return new OfficeArtSpContainer();

                case RecType.OfficeArtSpgrContainer:
                    return new OfficeArtSpgrContainer();

                case RecType.OfficeArtChildAnchor:
                    return new OfficeArtChildAnchor();

                case RecType.OfficeArtColorMRUContainer:
                    return new OfficeArtColorMRUContainer();

                case RecType.OfficeArtDgContainer:
                    return new OfficeArtDgContainer();

                case RecType.OfficeArtFDG:
                    return new OfficeArtFDG();

                case RecType.OfficeArtFPSPL:
                    return new OfficeArtFPSPL();

                case RecType.OfficeArtFRITContainer:
                    return new OfficeArtFRITContainer();

                case RecType.OfficeArtSecondaryFOPT:
                    return new OfficeArtSecondaryFOPT();

                case RecType.OfficeArtSplitMenuColorContainer:
                    return new OfficeArtSplitMenuColorContainer();

                case RecType.OfficeArtTertiaryFOPT:
                    return new OfficeArtTertiaryFOPT();

                case RecType.OfficeArtBlipDIB:
                    return new OfficeArtBlipDIB();

                case RecType.OfficeArtBlipJPEG:
                    return new OfficeArtBlipJPEG();

                case RecType.OfficeArtBlipJPEG2:
                    return new OfficeArtBlipJPEG();

                case RecType.OfficeArtBlipPICT:
                    return new OfficeArtBlipPICT();

                case RecType.OfficeArtBlipPNG:
                    return new OfficeArtBlipPNG();

                case RecType.OfficeArtBlipTIFF:
                    return new OfficeArtBlipTIFF();

                case RecType.OfficeArtBlipWMF:
                    return new OfficeArtBlipWMF();

                case RecType.OfficeArtBlipEMF:
                    return new OfficeArtBlipEMF();

                case RecType.OfficeArtFSPGR:
                    return new OfficeArtFSPGR();

                case RecType.OfficeArtFSP:
                    return new OfficeArtFSP();

                case RecType.OfficeArtClientAnchorSheet:
                    return new OfficeArtClientAnchorSheet();

                case RecType.OfficeArtClientData:
                    return new OfficeArtClientData();

                case RecType.OfficeArtClientTextbox:
                    return new OfficeArtClientTextbox();

                case RecType.OfficeArtSolverContainer:
                    return new OfficeArtSolverContainer();

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Creates a record for every RecType value except OfficeArtUnknown and reads its Version.
        /// An enum value with no factory case, or a Version getter that throws, raises an exception
        /// here.
        /// </summary>
        public static void TestObsolete()
        {
            foreach (RecType rt in Enum.GetValues(typeof(RecType)))
            {
                if (rt != RecType.OfficeArtUnknown)
                {
                    var r = CreateRecord(rt);
                    int xxx = r.Version;
                }
            }
        }

        /// <summary>
        /// Reads a record whose type is known only from its header. The header is assigned before
        /// the body is read, so the subclass can rely on the rh-based accessors inside
        /// ReadNoHeader.
        /// </summary>
        public static OfficeArtRecord ReadRecord(OfficeArtReadContext context)
        {
            OfficeArtRecordHeader header;
            header = new OfficeArtRecordHeader();
            header.Read(context.Reader);
            Int64 start = context.BaseStream.Position;

            OfficeArtRecord record = CreateRecord(header.recType);
            record.rh = header;
            Contract.Assert(record.rh.recType == record.RecordType);

            record.ReadNoHeaderW(context);
            return record;
        }

        /// <summary>
        /// Writes the header and then the body. The header fields are always recomputed, so any
        /// header kept from reading is not reused as is.
        /// </summary>
        public void Write(OfficeArtWriteContext context)
        {
			Int64 start = context.BaseStream.Position;
			rh.recType = RecordType;
			// recLen counts only the body. For example, a ByteLength of 16 gives a recLen of 16
			// and a FullByteLength of the header size plus 16.
			rh.recLen = (uint)ByteLength;
			rh.recVer = Version;
			// Overrides run after type, length and version are already set, and may change other
			// header fields such as the instance.
			PrepareHeader(ref rh);
			Contract.Assert(rh.recType == RecordType);
			rh.Write(context.Writer);
            WriteNoHeader(context);
            var end = context.BaseStream.Position;
            // Checks that the bytes actually written equal the header size plus ByteLength, which
            // catches a ByteLength that disagrees with WriteNoHeader.
            Contract.Assert(end - start == FullByteLength);
        }

        public override String ToString()
        {
            return base.ToString();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Total size on disk, header included; ByteLength alone is the body size stored in recLen.
        /// </summary>
        internal Int32 FullByteLength
        {
            get
            {
                return OfficeArtRecordHeader.ByteLength + ByteLength;
            }
        }

        protected abstract Byte Version { get; }
        protected abstract Int32 ByteLength { get; }

        /// <summary>
        /// recTypeとversionRecLenはすでに設定済みです。
        /// </summary>
        protected virtual void PrepareHeader(ref OfficeArtRecordHeader rh) { }

        protected abstract void WriteNoHeader(OfficeArtWriteContext context);

        /// <summary>
        /// Contract class for OfficeArtRecord. Its abstract members throw, and its static helpers
        /// return true so they can be used inside contract conditions.
        /// </summary>
        [ContractClassFor(typeof(OfficeArtRecord))]
        public abstract class OfficeArtRecordContract : OfficeArtRecord
        {
            public override RecType RecordType { get { throw new NotSupportedException(); } }

            /// <summary>
            /// Indentation depth shared by every caller, changed by ChangeTagCount and used by
            /// DebugWrite as a number of leading tabs.
            /// </summary>
            static Int32 tabCount;
            public static Boolean ChangeTagCount(Int32 diff)
            {
                tabCount += diff;
                return true;
            }

            public static Boolean DebugWrite(string s)
            {
                for (int i = 0; i < tabCount; i++)
                    System.Diagnostics.Debug.Write("\t");
                System.Diagnostics.Debug.WriteLine(s);
                return true;
            }

            protected override void ReadNoHeader(OfficeArtReadContext context)
            {
                throw new NotSupportedException();
            }

            protected override void WriteNoHeader(OfficeArtWriteContext context)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Asserts that no two RecType names other than OfficeArtUnknown share a value.
            /// Enum.GetValues lists duplicate values once per name, and Distinct would collapse
            /// them, so the two counts would differ.
            /// </summary>
            public static Boolean ValidTypes()
            {
                var a = Enum.GetValues(typeof(RecType)).OfType<RecType>();
                a = a.Where(v => v != RecType.OfficeArtUnknown);
                Contract.Assert(a.Count() == a.Distinct().Count());
                return true;
            }
        }
    }
}
