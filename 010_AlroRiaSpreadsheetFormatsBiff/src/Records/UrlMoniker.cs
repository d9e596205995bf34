/*
 * Serializes a URL moniker as a 32-bit byte count, then the URL as null-terminated UTF-16 code
 * units, and optionally a 16-byte GUID, a version and flags. UrlData is the abstract base that
 * gives each moniker kind its class id plus Read and Write, and UrlMoniker fills these in. Read
 * decides whether the optional tail is present by comparing the byte count with the size of the
 * string. Write sets the count from whether serialGUID holds a value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    abstract class UrlData
    {
        protected UrlData()
        {
        }

        public abstract Guid Clsid { get; }
        public abstract void Read(BinaryReader reader);
        public abstract void Write(BinaryWriter writer);
    }

    class UrlMoniker : UrlData
    {
        public static Guid UrlClsid = new Guid("79EAC9E0-BAF9-11CE-8C82-00AA004BA90B");

        Guid? serialGUID;
        uint serialVersion;
        uint uriFlags;

        string url;

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public override void Read(System.IO.BinaryReader reader)
        {
            UInt32 cbUrl = reader.ReadUInt32();
            List<char> chars = new List<char>();
            var nextChar = (char)reader.ReadUInt16();
            while (nextChar != '\0')
            {
                chars.Add(nextChar);
                nextChar = (char)reader.ReadUInt16();
            }

            url = new string(chars.ToArray());
            // This is the size of the string plus its terminator. For "ab" it is 2*2+2 = 6, so a
            // cbUrl of 6 means there is no tail, and 30 means the 24-byte tail follows.
            Int32 cursorStreamIndex = 2 * chars.Count + 2;
            if (cbUrl == cursorStreamIndex)
                return;
            System.Diagnostics.Contracts.Contract.Assert(cbUrl == cursorStreamIndex + 24);
            this.serialGUID = new Guid(reader.ReadBytes(16));
            this.serialVersion = reader.ReadUInt32();
            this.uriFlags = reader.ReadUInt32();
        }

        public override void Write(System.IO.BinaryWriter writer)
        {
            // Mirrors Read. A three-character url gives 8, or 32 with the GUID, version and flags.
            UInt32 cbUrl = (UInt32)(2 * url.Length + 2);
            if (this.serialGUID.HasValue)
                cbUrl += 24;
            writer.Write(cbUrl);
            foreach (var c in url)
            {
                writer.Write((UInt16)c);
            }
            writer.Write((UInt16)'\0');
            if (this.serialGUID == null)
                return;
            writer.Write(this.serialGUID.Value.ToByteArray());
            writer.Write(this.serialVersion);
            writer.Write(this.uriFlags);
        }

        public override Guid Clsid
        {
            get { return UrlClsid; }
        }
    }
}
