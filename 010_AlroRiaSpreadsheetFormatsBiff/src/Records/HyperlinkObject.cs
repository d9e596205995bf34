/*
 * Converts between a Hyperlink and the serialized hyperlink object. That object is a 32-bit stream
 * version, a 32-bit flag word, then optional parts whose presence the flags announce. Read sets
 * the fields from the flags, then reads display name, frame name, moniker, location, GUID and
 * creation time in that order. Write emits the same sequence, so the two must be changed together.
 * The Hyperlink constructor fills either a URL moniker or a location string, and GetHyperlink
 * turns those back into an external URI or a target cell on the source worksheet.
 */
using System;
using System.IO;
using Hyperlink=AlroRia.Spreadsheet.Hyperlink;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class HyperlinkObject
    {
        HyperlinkString _displayName = null;
        byte[] _fileTime = null;
        Guid _guid = default(Guid);
        bool _hlstmfAbsFromGetdataRel = false;
        bool _hlstmfHasCreationTime = false;
        bool _hlstmfHasFrameName = false;
        bool _hlstmfHasGuid = false;
        bool _hlstmfHasMoniker = false;
        bool _hlstmfIsAbsolute = false;
        bool _hlstmfMonikerSavedAsStr = false;
        bool _hlstmfSiteGaveDisplayName = false;
        HyperlinkString _location = null;
        HyperlinkString _moniker = null;
        HyperlinkMoniker _oleMoniker = null;
        HyperlinkString _targetFrameName = null;
        /// <summary>
        /// Written as the first field; objects built from a Hyperlink keep the default 2, while
        /// read objects keep the stream's value.
        /// </summary>
        uint _streamVersion = 2;

        public HyperlinkObject(Hyperlink hyperlink)
        {
            _displayName = (HyperlinkString) hyperlink.Display;
            // An external URI takes precedence; a target cell is used only when there is no URI.
            if (hyperlink.ExternalUri != null)
            {
                _oleMoniker = new HyperlinkMoniker();
                _oleMoniker.Data = new UrlMoniker
                                   {
                                       Url = hyperlink.ExternalUri.ToString()
                                   };
                _hlstmfHasMoniker = true;
                // The absolute flag decides which UriKind GetHyperlink uses when it rebuilds the
                // URI.
                _hlstmfIsAbsolute = hyperlink.ExternalUri.IsAbsoluteUri;
                _hlstmfSiteGaveDisplayName = true;
                _hlstmfMonikerSavedAsStr = false;
            }
            else if (hyperlink.Target != null)
            {
                // Internal targets are stored as the cell's full label and resolved again by name
                // in GetHyperlink.
                _location = (HyperlinkString)hyperlink.Target.FullLabel;
            }
        }

        public HyperlinkObject()
        {
        }

        public Hyperlink GetHyperlink(Cell source)
        {
            Hyperlink hyperlink = new Hyperlink();
            if (_oleMoniker != null)
            {
                // Only URL moniker data gives a URI; any other moniker data leaves the hyperlink
                // with neither URI nor target, because the location branch is then skipped.
                if (_oleMoniker.Data is UrlMoniker)
                {
                    UrlMoniker note = (UrlMoniker) _oleMoniker.Data;
                    // new Uri throws UriFormatException if the text does not fit the chosen kind,
                    // for example a relative path under UriKind.Absolute.
                    hyperlink.ExternalUri = new Uri(note.Url, _hlstmfIsAbsolute ? UriKind.Absolute : UriKind.Relative);
                }
            }
            else if (_location != null)
            {
                // A label the worksheet cannot resolve leaves Target unset rather than failing.
                var range = source.Worksheet.GetRangeReference((string)_location);
                if (range != null)
                    hyperlink.Target = range.Range.TopLeftCell;
            }
            return hyperlink;
        }

        public void Read(BinaryReader reader)
        {
            _streamVersion = reader.ReadUInt32();
            uint hyperlinkObjFlags = reader.ReadUInt32();
            // Example: flags 0x17 sets bits 0, 1, 2 and 4, meaning moniker, absolute,
            // site-gave-display-name and has-display-name.
            _hlstmfHasMoniker = (hyperlinkObjFlags & 0x00000001) != 0;
            _hlstmfIsAbsolute = (hyperlinkObjFlags & 0x00000002) != 0;
            _hlstmfSiteGaveDisplayName = (hyperlinkObjFlags & 0x00000004) != 0;
            // Location and display-name presence are not kept as fields; Write derives them from
            // whether the strings are null.
            bool hlstmfHasLocationStr = (hyperlinkObjFlags & 0x00000008) != 0;
            bool hlstmfHasDisplayName = (hyperlinkObjFlags & 0x00000010) != 0;
            _hlstmfHasGuid = (hyperlinkObjFlags & 0x00000020) != 0;
            _hlstmfHasCreationTime = (hyperlinkObjFlags & 0x00000040) != 0;
            _hlstmfHasFrameName = (hyperlinkObjFlags & 0x00000080) != 0;
            _hlstmfMonikerSavedAsStr = (hyperlinkObjFlags & 0x00000100) != 0;
            _hlstmfAbsFromGetdataRel = (hyperlinkObjFlags & 0x00000200) != 0;

            if (hlstmfHasDisplayName)
            {
                _displayName = new HyperlinkString();
                _displayName.Read(reader);
            }

            if (_hlstmfHasFrameName)
            {
                _targetFrameName = new HyperlinkString();
                _targetFrameName.Read(reader);
            }
            if (_hlstmfHasMoniker)
            {
                // Bit 8 decides whether the moniker is stored as a plain string or as an OLE
                // moniker; only one of the two is read.
                if (_hlstmfMonikerSavedAsStr)
                {
                    _moniker = new HyperlinkString();
                    _moniker.Read(reader);
                }
                else
                {
                    _oleMoniker = new HyperlinkMoniker();
                    _oleMoniker.Read(reader);
                }
            }
            if (hlstmfHasLocationStr)
            {
                _location = new HyperlinkString();
                _location.Read(reader);
            }
            if (_hlstmfHasGuid)
            {
                // The GUID is 16 raw bytes and the creation time is 8 raw bytes, kept unparsed so
                // Write can copy them back unchanged.
                _guid = new Guid(reader.ReadBytes(16));
            }
            if (_hlstmfHasCreationTime)
            {
                _fileTime = reader.ReadBytes(8);
            }
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(_streamVersion);
            uint hyperlinkObjFlags = 0;
            if (_hlstmfHasMoniker) hyperlinkObjFlags |= 0x00000001;
            if (_hlstmfIsAbsolute) hyperlinkObjFlags |= 0x00000002;
            if (_hlstmfSiteGaveDisplayName) hyperlinkObjFlags |= 0x00000004;
            // Deriving these two bits from the fields keeps flags and payload in step, even for
            // objects built from a Hyperlink.
            bool hlstmfHasLocationStr = _location != null;
            if (hlstmfHasLocationStr) hyperlinkObjFlags |= 0x00000008;
            bool hlstmfHasDisplayName = _displayName != null;
            if (hlstmfHasDisplayName) hyperlinkObjFlags |= 0x00000010;
            if (_hlstmfHasGuid) hyperlinkObjFlags |= 0x00000020;
            if (_hlstmfHasCreationTime) hyperlinkObjFlags |= 0x00000040;
            if (_hlstmfHasFrameName) hyperlinkObjFlags |= 0x00000080;
            if (_hlstmfMonikerSavedAsStr) hyperlinkObjFlags |= 0x00000100;
            if (_hlstmfAbsFromGetdataRel) hyperlinkObjFlags |= 0x00000200;

            writer.Write(hyperlinkObjFlags);

            if (hlstmfHasDisplayName)
            {
                _displayName.Write(writer);
            }
            if (_hlstmfHasFrameName)
            {
                _targetFrameName.Write(writer);
            }
            // The moniker written must match the string flag; the Hyperlink constructor sets the
            // OLE moniker and leaves that flag cleared.
            if (_hlstmfHasMoniker)
            {
                if (_hlstmfMonikerSavedAsStr)
                    _moniker.Write(writer);
                else
                {
                    _oleMoniker.Write(writer);
                }
            }
            if (hlstmfHasLocationStr)
            {
                _location.Write(writer);
            }
            if (_hlstmfHasGuid)
            {
                writer.Write(_guid.ToByteArray());
            }
            if (_hlstmfHasCreationTime)
            {
                writer.Write(_fileTime);
            }
        }
    }
}
