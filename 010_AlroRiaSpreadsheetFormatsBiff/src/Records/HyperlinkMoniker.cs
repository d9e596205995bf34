using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The target of a hyperlink as an OLE moniker: its class id, then the moniker data. Only URL
    /// monikers are known.
    /// </summary>
    class HyperlinkMoniker
    {
        public UrlData Data { get; set; }

        public void Read(BinaryReader reader)
        {
            var clsid = new Guid(reader.ReadBytes(16));
            if (clsid != UrlMoniker.UrlClsid)
                throw new NotSupportedException(clsid.ToString());
            Data = new UrlMoniker();
            Data.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(Data.Clsid.ToByteArray());
            Data.Write(writer);
        }
    }
}
