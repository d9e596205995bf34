/*
 * Turns one worksheet into an ordered stream of BIFF records, starting with a BOF record and
 * ending with an EOF record. Most sections are lazy iterators that the main sequence yields as
 * nested items, so records are built only as the stream is read. The row groups are computed once
 * and shared by the index record and the cell table, so both describe the same 32-row blocks.
 * Workbook-wide data, such as the bound-sheet lookup, comes from the workbook context passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    internal partial class WorksheetSequencer : Sequencer
	{
        /// <summary>
        /// Workbook-level state shared by all sheets; it supplies the bound-sheet entry for the BOF
        /// record and is passed into many record constructors.
        /// </summary>
        private readonly BiffWriterWorkbookContext _parentContext;
        private readonly Worksheet _worksheet;

        private BiffWriterWorkbookContext Context
        {
            get { return _parentContext; }
        }

        private Worksheet Worksheet
        {
            get { return _worksheet; }
        }

        public WorksheetSequencer(BiffWriterWorkbookContext context, Worksheet sheet)
        {
            _parentContext = context;
            _worksheet = sheet;
        }

		#region Worksheet sequence

        /// <summary>
        /// Serializes worksheet as BIFF records.
        /// </summary>
        /// <returns>Sequence of BIFF records.</returns>
        public IEnumerable<object> GetWorksheetRecords()
        {
            // The BOF record is built from this sheet's entry in the workbook's bound-sheet map.
            yield return new BofRecord(Context.SheetToBoundSheet[Worksheet]);

            // The whole content sequence is yielded as one nested item, not as its individual
            // records.
            yield return GetWorksheetContentRecords();
        }

        private IEnumerable<object> GetWorksheetContentRecords()
        {
            // GetRowGroups is lazy, so its result is copied into a list here; IndexRecord and
            // CellTable then see the same groups without enumerating the rows twice.
            var rowGroups = new List<RowGroup>(GetRowGroups());
            yield return new IndexRecord(Worksheet, rowGroups);

            yield return GlobalsRecords();

            yield return PAGESETUP();
            
            if (Worksheet.Background != null)
                yield return Background();

            foreach (var customProperty in Worksheet.CustomProperties)
                foreach (var bigName in BigNameRecord.GetBigNameRecords(customProperty))
                    yield return bigName;

            yield return Protection();

            yield return Columns();

            yield return SortAndFilter();

            yield return new DimensionsRecord(Worksheet);

            yield return CellTable(rowGroups);

            yield return GetObjects();

            yield return Notes();

            yield return new Window2Record(Worksheet);

            // With no explicit selection, the selection records fall back to the single cell at
            // row 0, column 0.
            Range selection = Worksheet.Selection;
            if (selection == null)
                selection = Worksheet[0, 0].ToRange();

            // A pane record is written only when the bottom-right pane, the view and the view's
            // pane are all set.
            if (Worksheet.BottomRightPane != null && Worksheet.View != null && Worksheet.View.Pane != null)
                yield return new PaneRecord(Worksheet);

            // Each pane reported by the worksheet gets its own selection record, and every one of
            // them uses the same selection range.
            foreach (var pane in Worksheet.GetPanes())
                yield return new SelectionRecord(selection, pane);

            yield return MergedCells();

            yield return ConditionalFormatting_();

            yield return GetHLinks();

            yield return DataValidation_();

			// A zoom record is written only when a view exists and its zoom differs from 100.
			if (Worksheet.View != null && Worksheet.View.ZoomScale != 100)
				yield return new SCLRecord(Worksheet.View.ZoomScale);

			yield return new CodeNameRecord(Worksheet.Name);

            // The feature header always appears: it carries the protection settings when the sheet
            // has them, and otherwise uses defaults.
            if (Worksheet.Protection != null)
                yield return new FeatHdrRecord(Worksheet.Protection);
            else
                yield return new FeatHdrRecord();

            yield return GetFeat11();

            yield return new EofRecord();
        }

        private IEnumerable<BiffRecord> Protection()
        {
            // An unprotected sheet writes no protection records; otherwise each enabled flag adds
            // one record, and the password record appears only when a hash is present.
            if (Worksheet.Protection == null) yield break;

            if (Worksheet.Protection.Sheet)
                yield return new ProtectRecord(1);

            if (Worksheet.Protection.Scenarios)
                yield return new ScenarioProtectRecord(1);

            if (Worksheet.Protection.Objects)
                yield return new ObjProtectRecord();

            if (Worksheet.Protection.PasswordHash != null)
                yield return new PasswordRecord(Worksheet.Protection.PasswordHash);
        }

        private IEnumerable<BiffRecord> GetFeat11()
        {
            if (Worksheet.Tables.Count == 0)
                yield break;

            // The header receives the largest table Id plus one. For example, tables with Ids 0
            // and 4 give 5.
            yield return new FeatHdr11Record(Worksheet.Tables.Max(t => t.Id + 1));
            // The record ids are assigned in enumeration order starting at 1, independent of each
            // table's own Id.
            int tableId = 1;
            foreach (Table table in Worksheet.Tables)
            {
                yield return new Feature11Record(table, tableId);
                yield return new List12Record(new List12BlockLevel(table), tableId);
                yield return new List12Record(new List12TableStyleClientInfo(table), tableId);
                yield return new List12Record(new List12DisplayName(table), tableId);
                tableId++;
            }
        }

        private IEnumerable<BiffRecord> Notes()
        {
            foreach (var cell in Worksheet.GetCells().Where(c => c.Comment != null))
                yield return new NoteRecord(cell, Context);
        }

        /// <summary>
        /// Holds at most 32 rows. CanAccept checks only the count, so any qualifying row fits until
        /// the group is full.
        /// </summary>
        internal class RowGroup : IEnumerable<Row>
        {
            private List<Row> rows = new List<Row>();

            public RowGroup(Row row)
            {
                rows.Add(row);
            }

            public bool CanAccept(Row row)
            {
                if (rows.Count == 32)
                    return false;

                return true;
            }

            private Row LastRow
            {
                get { return rows[rows.Count - 1]; }
            }

            public void Add(Row row)
            {
                Contract.Assert(rows.Count < 32);
                rows.Add(row);
            }

            #region IEnumerable<Row> Members

            public IEnumerator<Row> GetEnumerator()
            {
                return rows.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Takes rows that are custom or have at least one non-volatile cell, and cuts them into
        /// consecutive groups of 32. For example, 70 such rows give groups of 32, 32 and 6. With no
        /// such rows, nothing is yielded.
        /// </summary>
        private IEnumerable<RowGroup> GetRowGroups()
        {
            RowGroup group = null;

            foreach (Row row in Worksheet.Rows.Where(r => r.GetCells().Any(c => !c.IsVolatile) || r.IsCustom))
            {
                if (group == null)
                    group = new RowGroup(row);
                else
                {
                    if (group.CanAccept(row))
                        group.Add(row);
                    else
                    {
                        yield return group;

                        group = new RowGroup(row);
                    }
                }
            }

            // The final, possibly partial group would otherwise be dropped.
            if (group != null)
                yield return group;
        }

        private IEnumerable<BiffRecord> PAGESETUP()
        {
            yield return new HeaderRecord();
            yield return new FooterRecord();
            yield return new HCenterRecord();
            yield return new VCenterRecord();
            yield return new LeftMarginRecord();
            yield return new RightMarginRecord();
            yield return new TopMarginRecord();
            yield return new BottomMarginRecord();
            yield return new SetupRecord();
            yield return new HeaderFooterRecord();
        }

        private IEnumerable<BiffRecord> GlobalsRecords()
        {
            yield return new CalcModeRecord(Worksheet);
            yield return new CalcCountRecord();
            yield return new CalcRefModeRecord(Worksheet);
            yield return new CalcIterRecord();
            yield return new CalcDeltaRecord();
            yield return new CalcSaveRecalcRecord();

            yield return new PrintRowColRecord(Worksheet);

            yield return new PrintGridRecord(Worksheet);

            yield return new GridSetRecord();

			yield return new GutsRecord(Worksheet);
			yield return new DefaultRowHeightRecord();

            yield return new WsBoolRecord();
        }

		private IEnumerable<BiffRecord> Columns()
		{
			yield return new DefColWidthRecord();

			foreach (var segment in Worksheet.Columns.GetColumnSegments())
			{
				// Segments that start past the last column the record can address are skipped
				// entirely.
				if (segment.First.Index > ColumnInfoRecord.MaxColumnIndex)
					continue;

                var last = segment.Second;

                // A segment that runs past the limit is clipped so that it ends at the column at
                // the maximum index.
                if (last.Index > ColumnInfoRecord.MaxColumnIndex)
                    last = last.Worksheet.Columns[ColumnInfoRecord.MaxColumnIndex];

				yield return new ColumnInfoRecord(segment.First, last, Context);
			}
		}
	    #endregion
	}
}
