/*
 * Stores a worksheet's vertical page breaks as a 16-bit count followed by that many six-byte
 * VertBrk entries. ReadContent fills the list and WriteContent emits it back in the same order.
 * Apply writes only a debug line.
 */
using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class VerticalPageBreaksRecord : WorksheetLevelRecord
    {
        #region Public Instance Methods

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.VerticalPageBreaks;
            }
        }

        #endregion

        #region Private data

        readonly System.Collections.Generic.List<VertBrk> _rgbrk = new System.Collections.Generic.List<VertBrk>();

        #endregion

        #region Protected Instance Methods

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            System.Diagnostics.Debug.WriteLine("Applying vertical breaks");
        }

        #endregion

        #region Internal Instance Methods

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            // The count is cast to 16 bits to fit the count field that ReadContent reads first.
            var cbrk = (System.UInt16)_rgbrk.Count;
            context.Write(cbrk);
            foreach (var brk in _rgbrk)
            {
                brk.Write(context.Writer);
            }
        }

        #endregion

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            var cbrk = context.ReadUInt16();
            // The list is cleared so that reading into an existing instance replaces the entries
            // rather than appending to them. A count of 0 leaves the list empty.
            _rgbrk.Clear();
            for (System.Int32 i = 0; i < cbrk; i++)
            {
                var vBrk = new VertBrk();
                // Entries are read straight from context.Reader. Three breaks consume 2 + 3*6 = 20
                // bytes.
                vBrk.Read(context.Reader);
                _rgbrk.Add(vBrk);
            }
        }

    }
}
