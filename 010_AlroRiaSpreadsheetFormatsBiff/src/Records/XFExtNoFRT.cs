/*
 * Holds a list of extension properties behind a fixed header of three 16-bit values, 0, 65535 and
 * 0, followed by a 16-bit count of ExtProp entries. Read checks the three constants with
 * assertions and refills the list. Write emits the same header and then the list in order.
 * AddProperty appends an entry, and GetPropertyValue returns the value of the first entry whose
 * type matches, cast to the requested type.
 */
using System.IO;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal struct XFExtNoFRT : IPropertyProvider
    {
       List<ExtProp> _extProps;

        /// <summary>
        /// The list is created lazily because a default struct has a null field. Since this is a
        /// struct, a copy taken before the list exists gets its own list, and the original never
        /// sees additions made through that copy.
        /// </summary>
        internal List<ExtProp> ExtProps
        {
            get
            {
                if (_extProps == null)
                    _extProps = new List<ExtProp>();
                return _extProps;
            }
        }

        public void Read(BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct(
                delegate(ref XFExtNoFRT t, System.IO.BinaryReader r) { t.Read(r); },
                delegate(ref XFExtNoFRT t, System.IO.BinaryWriter w) { t.Write(w); },
                reader, ref this);
            ushort mustBeZero1 = reader.ReadUInt16();
            System.Diagnostics.Contracts.Contract.Assert(mustBeZero1 == 0);
            ushort mustBe65535 = reader.ReadUInt16();
            System.Diagnostics.Contracts.Contract.Assert(mustBe65535 == 65535);
            ushort mustBeZero2 = reader.ReadUInt16();
            System.Diagnostics.Contracts.Contract.Assert(mustBeZero2 == 0);
            System.UInt16 cexts = reader.ReadUInt16();
            // The list is cleared so that reading replaces any entries already present.
            ExtProps.Clear();
            for (int i = 0; i < cexts; i++)
            {
                ExtProp ext = new ExtProp();
                ext.Read(reader);
                ExtProps.Add(ext);
            }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((System.UInt16)0);
            writer.Write((System.UInt16)65535);
            writer.Write((System.UInt16)0);
            System.UInt16 cexts = (System.UInt16)ExtProps.Count;
            writer.Write(cexts);
            foreach (var e in ExtProps)
                e.Write(writer);
        }

        public void AddProperty(ExtProp create)
        {
            this.ExtProps.Add(create);
        }

        public T GetPropertyValue<T>(ExtPropType type) where T : ExtPropValueBase
        {
            foreach (var item in this.ExtProps)
            {
                // Only the first match is returned, and the result is null when nothing matches.
                // The cast throws if the stored value is of another type.
                if (item.extType == type)
                    return (T)item.value;
            }
            return null;
        }
    }
}
