/*
 * Base for List12 payloads; List12Record writes each subclass's Type as the tag before its bytes.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal abstract class List12RecordItem
    {
        public abstract void Read(BinaryReader reader);
        public abstract List12RecordItemType Type { get; }
        public abstract void Write(BinaryWriter writer);
    }
}
