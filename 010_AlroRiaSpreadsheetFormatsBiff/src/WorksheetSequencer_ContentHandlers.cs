/*
 * Builds the worksheet's drawing, hyperlink, merge, validation, conditional-formatting and
 * cell-table records. Comments and pictures are written as one OfficeArt drawing into a memory
 * stream, which is then split into drawing, continue, object and text-object records. The
 * comment-to-object mappings gathered while writing are registered with the workbook context. The
 * cell table writes each 32-row group as row records, then its cells, then a DBCELL record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	internal partial class WorksheetSequencer
	{
        #region Shapes

        private IEnumerable<OfficeArtSpContainer> GetShapes(OfficeArtWriteContext context)
        {
            var cellsWithComments = new List<Cell>(Worksheet.GetCells().Where(c => c.Comment != null));
            var pictureCollection = new List<Anchor>(Worksheet.Anchors.Where(a => a.Content is Picture || a.Content is XamlElement));

            if (cellsWithComments.Count == 0 && pictureCollection.Count == 0)
                yield break;

            // Shape ids start at 1024. The group container takes the first id, then the comments
            // and then the pictures take the next ones. For example, 2 comments and 1 picture give
            // ids 1024 through 1027.
            uint shapeId = 1 << 10;

            var containerGroup = OfficeArtSpContainer.CreateGroupContainer(shapeId++);

            yield return containerGroup;

            foreach (Cell cell in cellsWithComments)
            {
                yield return OfficeArtSpContainer.CreateFromComment(cell.Comment, shapeId++, context);
            }

            foreach (Anchor pic  in pictureCollection)
            {
                yield return OfficeArtSpContainer.CreateFromPictureAnchor(pic, shapeId++, context);
            }
        }

        public static IEnumerable<Picture> GetPictures(Worksheet worksheet, PictureContext pictureContext)
        {
            Contract.Assert(pictureContext != null);

            // Each anchor's content is resolved through the picture context, and only results that
            // are Picture instances are kept.
            return worksheet.Anchors
                .Select(anchor => anchor.Content)
                .Select(content=> pictureContext.GetPicture(content))
                .OfType<Picture>();
        }

	    private IEnumerable<BiffRecord> GetObjects()
        {
            var cellsWithComments = new List<Cell>(Worksheet.GetCells().Where(c => c.Comment != null));
            var pictures = new List<Picture>(GetPictures(Worksheet, _parentContext.PictureContext));

            if (cellsWithComments.Count == 0 && pictures.Count == 0)
                yield break;

            OfficeArtDgContainer dgContainer = new OfficeArtDgContainer();
            MemoryStream stream = new MemoryStream();
            // The writer, and so the stream read by GetBytes, stays open until this iterator has
            // yielded its last record.
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                OfficeArtWriteContext context = new OfficeArtWriteContext(writer, Context);
                foreach (OfficeArtSpContainer item in GetShapes(context))
                    dgContainer.AddGroupShape(item);
                dgContainer.Write(context);
                writer.Flush();

                // The mappings are registered with the workbook before any drawing record is
                // yielded.
                foreach (KeyValuePair<Comment, ObjRecord> objectPair in context.CommentToObjectTable)
                {
                    _parentContext.AddCommentToObject(objectPair.Key, objectPair.Value);
                }

                BiffRecord lastWrittenRecord = null;

                foreach (var segmentsAndContinues in context.GetSegments())
                {
                    var segment = segmentsAndContinues.First;

                    if (!segment.IsEmpty)
                    {
                        // The first segment, and any segment right after an object or text object
                        // record, starts a new drawing record. Other segments carry on the previous
                        // drawing as continue records.
                        if (segment.IsFirst || lastWrittenRecord is ObjRecord || lastWrittenRecord is TxORecord)
                            yield return new MsoDrawingRecord(segment.GetBytes(stream));
                        else
                            yield return new ContinueRecord { Buffer = segment.GetBytes(stream) };
                    }

                    // The record paired with a segment follows that segment's bytes, and a
                    // text-object record is followed immediately by its own continue records.
                    if (segmentsAndContinues.Second != null)
                    {
                        yield return segmentsAndContinues.Second;
                        TxORecord txoRec = segmentsAndContinues.Second as TxORecord;
                        if (txoRec != null)
                        {
                            foreach (var continueRec in txoRec.GetContinueRecords())
                                yield return continueRec;
                        }
                    }

                    // This takes the paired record even when it is null, so the next non-empty
                    // segment then becomes a continue record.
                    lastWrittenRecord = segmentsAndContinues.Second;
                }
            }

            Debug.WriteLine("_parentContext.CommentsCount" + _parentContext.CommentsCount);
            Debug.WriteLine("cellWithComments.Count" +cellsWithComments.Count);

            // This check runs only if the sequence is enumerated to the end. It compares the
            // workbook context's comment count with this sheet's commented cells.
            Contract.Assert(_parentContext.CommentsCount == cellsWithComments.Count);
        } 
	    #endregion

		/// <summary>
		/// Gets the hyperlinks.
		/// </summary>
		/// <returns></returns>
		private IEnumerable<BiffRecord> GetHLinks()
		{
			// Only non-volatile cells with a hyperlink produce records, one each.
			foreach (var cell in Worksheet.NonVolatileCells.Where(c => c.Hyperlink != null))
			{
				yield return new HLinkRecord(cell);
			}
		}

		private IEnumerable<BiffRecord> MergedCells()
		{
			Contract.Assert(Worksheet.IsValid);

			// All spanning cells go into a single record, and when no cell spans, nothing is
			// written.
			var cells = new List<Cell>(Worksheet.GetCells().Where(c => c.HasSpan));
			if (cells.Count > 0)
				yield return new MergedCellsRecord(cells);
		}

		private IEnumerable<BiffRecord> Background()
		{
			return BkHimRecord.GetRecords(Worksheet.Background);
		}

		private IEnumerable<BiffRecord> DataValidation_()
		{
			// The header carries the number of validations, and one DV record per validation
			// follows it.
			if (Worksheet.DataValidations.Count > 0)
			{
				yield return new DValRecord(Worksheet.DataValidations.Count);

				foreach (DataValidation dataValidation in Worksheet.DataValidations)
				{
					yield return new DvRecord(dataValidation, Context);
				}
			}
		}

    	private IEnumerable<BiffRecord> ConditionalFormatting_()
		{
			// Ids start at 1 and advance once per formatting block, in enumeration order.
			ushort cfId = 1;
            foreach (ConditionalFormatting item in Worksheet.ConditionalFormatting)
            {
                bool is12 = IsConditionalFormatting12(item);

                if (is12)
                {
                    yield return new CondFmt12Record(item, cfId);
                    foreach (ConditionalFormattingRule rule in item.Rules)
                    {
                        // Each rule is prepared against its owning block just before its record is
                        // built.
                        rule.PrepareBeforeWrite(item);
                        yield return new CF12Record(rule, Context, item.ReferenceCell);
                    }
                }
                else
                {
                    yield return new CondFmtRecord(item, cfId);
                    foreach (ConditionalFormattingRule rule in item.Rules)
                    {
                        rule.PrepareBeforeWrite(item);
                        yield return new CFRecord(rule, Context, item.ReferenceCell);
                    }
                }

                cfId++;
            }

			// The second pass restarts at 1 so that each CFEX record reuses the id of the block
			// from the first pass. The id advances even for blocks without standard rules, which
			// keeps the ids aligned; for example, three blocks use ids 1, 2 and 3 in both passes.
			cfId = 1;
			foreach (ConditionalFormatting item in Worksheet.ConditionalFormatting)
			{
				foreach (var rule in item.Rules.OfType<StandardConditionalFormattingRule>())
					yield return new CFExRecord(item.Range, rule, cfId, Context);

				cfId++;
			}
        }

        private bool IsConditionalFormatting12(ConditionalFormatting conditionalFormatting)
        {
            // A block counts as the newer format if any rule is a color scale, data bar or icon
            // set, and a block with no rules returns false.
            foreach (ConditionalFormattingRule rule in conditionalFormatting.Rules)
            {
                if (rule is ColorScaleFormattingRule) return true;
                if (rule is DataBarFormattingRule) return true;
                if (rule is IconSetFormattingRule) return true;
            }
            return false;
        }

        private IEnumerable<BiffRecord> SortAndFilter()
        {
            if (Worksheet.AutoFilter != null)
            {
                foreach (var record in AutoFilterInfoRecord.GetAutoFilterRecords(Worksheet.AutoFilter))
                    yield return record;
            }
        }

        private IEnumerable<BiffRecord> CellTable(IEnumerable<RowGroup> rowGroups)
        {
            foreach (var group in rowGroups)
            {
                foreach(Row row in group)
                    yield return new RowRecord(row);

                foreach (Row row in group)
                {
                    // Volatile cells are left out here, matching the filter used when rows were
                    // grouped.
                    foreach (Cell cell in row.GetCells().Where(c => !c.IsVolatile))
                    {
                        yield return CellRecord.Create(cell, Context);

                        // A formula cell with a non-empty string result is followed by a string
                        // record holding that value.
                        if (cell.Formula != null && cell.Value is string && ((string)cell.Value).Length > 0)
                            yield return new StringRecord((string)cell.Value);

                        SharedExpressionReference sharedExpression = cell.Expression as SharedExpressionReference;

                        if (sharedExpression != null)
                        {
                            // A shared formula is written only once, at the cell matching the
                            // top-left of its range.
                            if (sharedExpression.SharedExpression.Address.TopLeft == cell.Address)
                                yield return new SharedFormulaRecord(sharedExpression.SharedExpression, Context, cell);
                        }
                    }
                }

                // Each group closes with a DBCELL record once its row and cell records are
                // written.
                yield return new DbCellRecord();
            }
        }
    }
}
