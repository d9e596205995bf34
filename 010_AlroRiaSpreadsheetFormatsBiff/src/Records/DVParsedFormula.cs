/*
 * Reads and writes a data-validation formula as a 16-bit token byte length, a 16-bit field kept
 * from reading and written back unchanged, then the tokens, which the base class handles. Cell
 * references resolve against the given cell itself.
 */
using System;
using System.IO;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DVParsedFormula : ParsedFormulaBase
    {
        private ushort unused;

        public void ReadMe(BinaryReader reader)
        {
            ReadWriteChecker.CheckClass(
                new Action<DVParsedFormula, BinaryReader>((t, r) => t.ReadMe(r)),
                new Action<DVParsedFormula, BinaryWriter>((t, w) => t.WriteMe(w)),
              reader, this);
            ushort cce = reader.ReadUInt16();
            unused = reader.ReadUInt16();
            Read(new FormulaReadContext(reader, FormulaReadContextType.Default), cce);
        }

        public void WriteMe(BinaryWriter writer)
        {
            // The length is recomputed from the current tokens, so the count written always
            // matches the tokens that follow.
            ushort cce = TotalTokenByteLength(FormulaReadContextType.Default);
            writer.Write(cce);
            writer.Write(unused);
            WriteNamed(new FormulaWriteContext(writer, FormulaReadContextType.Default));
        }

        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
    }
}
