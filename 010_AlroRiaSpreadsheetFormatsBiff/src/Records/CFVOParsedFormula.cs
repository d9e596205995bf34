/*
 * Reads and writes a formula as a 16-bit length followed by its tokens, and anchors references on
 * the cell it is given.
 */
using System.IO;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class CFVOParsedFormula : ParsedFormulaBase
    {
        public void Read(BinaryReader reader)
        {
            ushort length = reader.ReadUInt16();
            // A zero length reads no tokens, which callers test through TokenCount.
            if (length > 0)
            {
                Contract.Assert(length > 0);
                Read(new FormulaReadContext(reader, FormulaReadContextType.Default), length);
            }
        }

        /// <summary>
        /// References are written for the cell given, the top-left cell of the rule's range.
        /// </summary>
        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
        public void Write(BinaryWriter writer)
        {
            // Mirrors Read: the token byte length comes first, then the tokens without a second
            // length.
            writer.Write(TotalTokenByteLength(FormulaReadContextType.Default));
            this.WriteNoLength(new FormulaWriteContext(writer, FormulaReadContextType.Default));
        }
    }
}
