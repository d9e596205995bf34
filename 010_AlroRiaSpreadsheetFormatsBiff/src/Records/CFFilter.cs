/*
 * Declares the filter kind of conditional-format block as a CFBase subclass; each of its three
 * members throws NotImplementedException when called.
 */
using System;
using System.IO;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFFilter : CFBase
    {
        public override void Read(System.IO.BinaryReader reader)
        {
            throw new NotImplementedException();
        }

        public override void Write(System.IO.BinaryWriter writer)
        {
            throw new NotImplementedException();
        }

        public Spreadsheet.Filter ToFilter()
        {
            throw new NotImplementedException();
        }
    }
}
