/*
 * Carries a worksheet selection: pane type, active cell, an active-reference index and a list of
 * range addresses. The building constructor turns a Range, or each part of a CompositeRange, into
 * addresses. WriteContent and ReadContent use the same field order. Apply sets the active cell,
 * makes sure the pane exists and selects the first stored address.
 */
using System;
using System.Collections.Generic;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class SelectionRecord : WorksheetLevelRecord
    {
        RefUs _addresses;
        ushort _row;
        ushort _column;
        ushort _irefAct;
        PaneType _paneType=PaneType.Default;

        public SelectionRecord()
            : base()
        {

        }

        public SelectionRecord(Range range, WorksheetPane pane)
        {
            _addresses.CreateItems();

            // The pane's top-left is only the fallback active cell; each address overwrites it, so
            // the last address's top-left wins.
            _row = (ushort)pane.Top;
            _column = (ushort)pane.Left;

            foreach (var address in GetAddresses(range))
            {
                _row = (ushort)address.TopLeft.Row;
                _column = (ushort)address.TopLeft.Column;
                _addresses.AddItem((RangeAddress8)address);
            }

            _paneType = pane.PaneType;
        }

        /// <summary>
        /// A composite range yields one address per part; any other range yields its single
        /// address.
        /// </summary>
        private IEnumerable<RangeAddress> GetAddresses(Range range)
        {
            System.Diagnostics.Contracts.Contract.Assert(range != null);
            if (range is CompositeRange)
            {
                var cr = (CompositeRange)range;
                foreach (var r in cr.Ranges)
                {
                    yield return r.Address;
                }
                yield break;
            }

            yield return range.Address;
        }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            context.Worksheet.ActiveCell = context.Worksheet[_row, _column];
            var pane = context.Worksheet.EnsurePane(_paneType);
            // Only the first stored address becomes the selection.
            context.Worksheet.Selection = ((RangeAddress)_addresses[0]).ToRange(context.Worksheet);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Selection; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write((byte)_paneType);
            context.Write(_row);
            context.Write(_column);
            context.Write(_irefAct);
            _addresses.Write(context.Writer);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _paneType = (PaneType)context.ReadByte();
            _row = context.ReadUInt16();
            _column = context.ReadUInt16();
            _irefAct = context.ReadUInt16();
            _addresses.Read(context.Reader);
        }
    }
}
