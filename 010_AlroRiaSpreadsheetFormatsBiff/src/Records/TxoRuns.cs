using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Internals;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class TxoRuns
    {

        TxOLastRun lastRun;
        List<TxoRun> rgTxoRuns = new List<TxoRun>();

        public TxoRuns(RichTextParagraph text, OfficeArtWriteContext context)
        {
            UInt16 index = 0;

            foreach (var item in text.Runs)
            {
                Font font = GetFont(item);
                UInt16 fontId = context.GetFontId(font);

                rgTxoRuns.Add(new TxoRun(new FormatRun(index, fontId)));

                index += (UInt16)item.Text.Length;
            }



            lastRun = new TxOLastRun(index);
        }

        public static Font GetFont(RichTextRun item)
        {
            Font font = new Font();
            font.UnFreeze();
            font.FontFamily = item.FontFamily;
            if (item.IsBold)
                font.FontWeight = System.Windows.FontWeights.Bold;
            if (item.IsItalic)
                font.FontStyle = System.Windows.FontStyles.Italic;
            font.Size = item.FontSize;
            font.Foreground = item.Foreground;
            if (item.FontFamily != null)
                font.Name = font.FontFamily.Source;

            font.Freeze();
            return font;
        }


        public TxoRuns()
        {
        }

        public UInt16 TotalByteLength
        {
            get
            {
                return (UInt16)(this.rgTxoRuns.Count * 8 + 8);
            }
        }

        public void Read(MultiBinaryReader reader, int runCount)
        {
            for (int i = 0; i < runCount; i++)
            {
                TxoRun run = new TxoRun();
                run.Read(reader);
                rgTxoRuns.Add(run);
            }

            lastRun = new TxOLastRun();
            lastRun.Read(reader);
        }

        internal struct RunInfo
        {
            public readonly int StartIndex;
            public readonly int EntIndex;
            public readonly UInt16 FontId;

            public RunInfo(int startIndex, int endIndex, UInt16 fontIndex)
            {
                this.StartIndex = startIndex;
                this.EntIndex = endIndex;
                this.FontId = fontIndex;
            }

            public int Length
            {
                get { return this.EntIndex - this.StartIndex; }
            }
        }

        internal IEnumerable<RunInfo> GetIndicePairs()
        {
            var first = rgTxoRuns[0];
            var lastIndex = first.Index;
            foreach (var current in rgTxoRuns.Skip(1))
            {
                yield return new RunInfo(lastIndex, current.Index, first.FontId);
                lastIndex = current.Index;
                first = current;

            }
            yield return new RunInfo(lastIndex, this.lastRun.Index, first.FontId);
        }

        public void Write(System.IO.BinaryWriter writer)
        {
#if DEBUG
            var startPos = writer.BaseStream.Position;
#endif
            foreach (var item in rgTxoRuns)
            {
                item.Write(writer);
            }
            lastRun.Write(writer);
#if DEBUG
            System.Diagnostics.Contracts.Contract.Assert(writer.BaseStream.Position - startPos == this.TotalByteLength);
#endif
        }

        public void ReadMulti(MultiBinaryReader readers, int runCount)
        {
            for (int i = 0; i < runCount; i++)
            {
                TxoRun run = new TxoRun();
                run.Read(readers);
                rgTxoRuns.Add(run);
            }

            lastRun = new TxOLastRun();
            lastRun.Read(readers);
        }


    }
}
