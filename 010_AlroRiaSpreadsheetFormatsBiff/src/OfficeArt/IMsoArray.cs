namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    using System.Diagnostics.Contracts;

    internal class IMsoArray
    {
        // ReSharper disable once UnaccessedField.Local
        private byte[] _data;
        // ReSharper disable once UnaccessedField.Local
        private ushort cbElem;
        // ReSharper disable once UnaccessedField.Local
        private ushort nElems;
        // ReSharper disable once UnaccessedField.Local
        private ushort nElemsAlloc;

        public void Read(System.IO.BinaryReader reader)
        {
            this.nElems = reader.ReadUInt16();
            this.nElemsAlloc = reader.ReadUInt16();
            this.cbElem = reader.ReadUInt16();

            // An element size of 65520 is stored in place of a real size and read as 4-byte
            // elements, so the data takes four bytes for each element.
            var actSize = this.cbElem;
            if (actSize == 65520) actSize = 4;

            // Only the used element count is read, not the allocated count.
            this._data = reader.ReadBytes(actSize*this.nElems);
        }
    }
}
