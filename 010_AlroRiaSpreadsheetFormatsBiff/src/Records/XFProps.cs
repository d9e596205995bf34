/*
 * Reads and writes a reserved 16-bit value, a 16-bit property count and then that many XfProp
 * entries, and exposes the entries as an array.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal struct XFProps
    {
        public void Read(System.IO.BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct(
                delegate(ref XFProps t, System.IO.BinaryReader r) { t.Read(r); },
                delegate(ref XFProps t, System.IO.BinaryWriter w) { t.Write(w); },
                reader, ref this);
            reserved = reader.ReadUInt16();
            var cprops = reader.ReadUInt16();
            // A count of 0 gives an empty array. The elements start as default values and are
            // filled in place, because indexing an array of structs updates the element itself.
            xfPropArray = new XfProp[cprops];
            for (var i = 0; i < xfPropArray.Length; i++)
            {
                xfPropArray[i].Read(reader);
            }
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            writer.Write(reserved);
            // The length is cast to 16 bits to fit the count field.
            writer.Write((System.UInt16) xfPropArray.Length);
            foreach (var item in this.xfPropArray)
            {
                item.Write(writer);
            }
        }

        ushort reserved;
        XfProp[] xfPropArray;

        /// <summary>
        /// Returns the stored array itself, so changes made to its elements appear in later writes.
        /// </summary>
        public XfProp[] GetProps()
        {
            return this.xfPropArray;
        }
    }
}
