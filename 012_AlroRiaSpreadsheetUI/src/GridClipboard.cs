/*
 * Binds cut, copy, format painter and the paste variants to a grid element, and carries out the
 * pastes against the active worksheet. Cut and copy record the selection with ClipboardManager,
 * highlight it and start clipboard monitoring. Every paste variant ends in onPasteWithFunction
 * with a PasteSpecialOperation that says which parts of the cells to apply and whether to
 * transpose. When ClipboardManager holds no copied range, the handler falls back to clipboard
 * text, and then to a clipboard image. ClipboardManager's LastWasCut and CutWasPasted flags are
 * shared state: once a cut has been pasted, later pastes are blocked while that range is still on
 * the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using AlroRia.Drawing;
using AlroRia.Media;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Holds no fields of its own; all clipboard state lives in ClipboardManager, the highlight
	/// attached to the sender and the ClipboardMonitor.
	/// </summary>
	static class GridClipboard
	{
		/// <summary>
		/// Cut, copy and format painter can run only when there is a selection; the paste commands
		/// get their own protection check through AddPasteCommandBinding.
		/// </summary>
		public static void EnableCommands(UIElement g)
		{
            g.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, new ExecutedRoutedEventHandler(onCut), new CanExecuteRoutedEventHandler(WorksheetHelper.OnHasSelection)));
			g.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, new ExecutedRoutedEventHandler(onCopy), new CanExecuteRoutedEventHandler(WorksheetHelper.OnHasSelection)));
			GridCommandHelper.AddWorksheetCommandBinding(g, ClipboardCommands.FormatPainter, new GridCommandHelper.MultiAction<object, Worksheet, object>(onFormatPainter), new CanExecuteRoutedEventHandler(WorksheetHelper.OnHasSelection));
			AddPasteCommandBinding(g, ApplicationCommands.Paste, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPaste));
			AddPasteCommandBinding(g, ClipboardCommands.PasteValues, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPasteValues));
			AddPasteCommandBinding(g, ClipboardCommands.PasteFormulas, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPasteFormulas));
			AddPasteCommandBinding(g, ClipboardCommands.PasteNoBorders, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPasteNoBorders));
			AddPasteCommandBinding(g, ClipboardCommands.PasteSpecial, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPasteSpecial));
			AddPasteCommandBinding(g, ClipboardCommands.PasteTranspose, new GridCommandHelper.MultiAction<object, Worksheet, object>(onPasteTranspose));
		}

		static void AddPasteCommandBinding(UIElement g, RoutedCommand command, GridCommandHelper.MultiAction<object, Worksheet, object> action)
		{
			// A missing selection, or a locked one (an unknown lock state, null, counts as
			// locked), leaves the decision to the worksheet's protection rule; an unlocked
			// selection may always be pasted into.
			Func<Worksheet, bool> can = (ws) => (ws.Selection == null || (ws.Selection.IsLocked ?? true)) ? WorksheetHelper.DefaultProtectionFunction(ws) : true;
            GridCommandHelper.AddWorksheetCommandBinding(g, command, safeAction(action), can);
		}

        /// <summary>
        /// Wraps a paste handler so that any exception it throws ends in a message box instead of
        /// leaving the command.
        /// </summary>
        static GridCommandHelper.MultiAction<object, Worksheet, object> safeAction(GridCommandHelper.MultiAction<object, Worksheet, object> action)
        {
            return (sender, ws, o) =>
            {
                try
                {
                    action(sender, ws, o);
                }
                catch (Exception)
                {
                    MessageBox.Show("Could not copy the table");
                }
            };
        }

		/// <summary>
		/// Applies only the formats of the copied range to the current selection; it is the second
		/// half of the format painter started by onFormatPainter.
		/// </summary>
		internal static void PasteFormats(UIElement g)
		{
			onPasteWithFunction(g, new PasteSpecialOperation(RangeFunctions.ApplyFormats));
		}

		/// <summary>
		/// As for a copy, the highlight is set after the cut, since a monitor still watching an
		/// earlier copy clears the highlight when the cut changes the clipboard; all exceptions are
		/// swallowed, so a failed cut leaves no message.
		/// </summary>
		static void onCut(object sender, ExecutedRoutedEventArgs args)
		{
			try
			{
				var ws = getWorksheet(sender);
				if (ws.Selection == null)
					return;
				ClipboardManager.Cut(ws.Selection);
				SpreadsheetElement.SetHighlightFor(sender, ws.Selection);
				ClipboardMonitor.EnsureMonitored((UIElement)sender);
			}
			catch (Exception)
			{
			}
		}

 
		/// <summary>
		/// Unlike onCut, a failure here is written to the debug output, though the user still sees
		/// nothing.
		/// </summary>
		static void onCopy(object sender, ExecutedRoutedEventArgs args)
		{
			try
			{
				try
				{
					var ws = getWorksheet(sender);
					if (ws.Selection == null)
						return;
					ClipboardManager.Copy(ws.Selection);
					SpreadsheetElement.SetHighlightFor(sender, ws.Selection);
					ClipboardMonitor.EnsureMonitored((UIElement)sender);
				}
				catch (Exception exc)
				{
					Debug.WriteLine("Failed copy" + exc);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Marks the selection and switches to the paint cursor, then copies the selection so that
		/// a later PasteFormats can apply its formats.
		/// </summary>
		static void onFormatPainter(object sender, Worksheet worksheet, object parameter)
		{
			if (worksheet.Selection == null)
				return;
			SpreadsheetElement.SetHighlightFor(sender, worksheet.Selection);
			((FrameworkElement)sender).Cursor = OfficeCursors.PaintCell;
			ClipboardManager.Copy(worksheet.Selection);
		}

		static Worksheet getWorksheet(object sender)
		{
			return WorksheetHelper.GetWorksheet(sender);
		}

		static void onPaste(object sender, Worksheet worksheet, object parameter)
		{
			// A cut that was already pasted is skipped before an undo unit is opened.
			if (isPastedCut())
				return;
			// The undo scope puts the cell paste and the recreated tables into one undo step.
			using (UndoUnitScope undo = worksheet.CreateUndoScope(ApplicationCommands.Paste.Name))
			{
				onPasteWithFunction(sender, new PasteSpecialOperation(RangeFunctions.ApplyValueAndFormulaAndStyleRecord));
				var range = ClipboardManager.CopiedRange();
				if (range != null)
				{
					// The offset comes from the selection's top-left cell and the copied range's
					// top-left cell.
					var delta = worksheet.Selection.TopLeftCell.Address - range.TopLeftCell.Address;
					// Only tables lying wholly inside the copied range are carried over to the
					// target.
					foreach (var tbl in range.Worksheet.Tables)
					{
						if (!range.Contains(tbl.Range))
							continue;
						// The table's range is shifted by the same offset as the cells and placed
						// on the target worksheet.
						var r = tbl.SimpleRange.ProjectedSimple(worksheet, delta);
                        var intersection = new List<Table>(worksheet.Tables).FindAll(t => Range.Intersects(t.Range, r));
						// A copy whose range would overlap an existing table on the target is not
						// created; the others get the source name plus "_bis".
						if( intersection.Count == 0 )
                        worksheet.AddTable(
                            r,
                            tbl.Style, tbl.Name+"_bis", tbl.Comment,
                            tbl.IsPublic, tbl.IsReadOnly, tbl.AllowsDelete, tbl.AllowsUpdate, tbl.AllowsInsert
                            );
					}
				}
			}
		}

		static void onPasteWithFunction(object sender, PasteSpecialOperation fns)
		{
			if (isPastedCut())
				return;
			Worksheet ws = getWorksheet(sender);
			Range copiedRange = ClipboardManager.CopiedRange();
			// No copied range means the content came from outside the grid, so text is tried first
			// and an image after that.
			if (copiedRange==null)
			{
				var text = Clipboard.GetText(TextDataFormat.Text);
				if (string.IsNullOrEmpty(text))
				{
					onPasteImage(ws);
				}
				else
				{
					List<List<string>> rows = new List<List<string>>();
					// strip end of line
					text = text.TrimEnd(new char[0]);
					foreach (IEnumerable<string> r in SimpleTextParser.Parse(text))
					{
						List<string> lr = new List<string>();
						lr.AddRange(r);
						rows.Add(lr);
					}
					// A single value, with no tab or line break, fills every cell of a cell
					// selection, or only the first cell of a FullRange.
					if( rows.Count == 1 && rows[0].Count == 1 && ws.Selection!=null )
					{
						// write value through selection
						if( ws.Selection is CellsRange )
						{
							foreach( var c in ws.Selection.GetAllCells() )
								c.LocalizedFormula = rows[0][0];
						}
						if( ws.Selection is FullRange )
							ws.Selection.FirstCell.LocalizedFormula = rows[0][0];

						SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
					}
					else
					{

						// Any other text is written as a block: each parsed row goes rightward
						// from a starting cell, and each new row starts one cell below the
						// previous start, beginning at the active cell.
						var current = ws.ActiveCell;
						foreach (IEnumerable<string> r in SimpleTextParser.Parse(text))
						{
							var activeCell = current;
							foreach (string s in r)
							{
								try
								{
								   // The formatting record is cleared first, so pasted text takes
								   // no earlier cell format.
								   activeCell.SetFormattingRecordSafe((CellFormattingRecord)null);
								   activeCell.LocalizedFormula = s;
								}
							   catch
							   {
								   // ignore errors on value assignment
                        }
								activeCell = activeCell.GetNeighbor(NavigationDirection.Right);
							}
							current = current.GetNeighbor(NavigationDirection.Down);
						}
					}
				}
			}
			else
			{
				// The highlight is read before the paste, because its presence decides whether a
				// cut is moved and where the selection ends up.
				var hl = SpreadsheetElement.GetHighlight((DependencyObject)sender);
				Range range = copiedRange;
				if( fns.Transpose )
					range = TransposeRange(range);
				// The offset is the selection's top-left minus the copied range's top-left; a 2x2
				// copy at B2 pasted with D5 selected gives D5:E6.
				Range pasteRange = range.Projected(ws, ws.Selection.TopLeftCell.Address-copiedRange.TopLeftCell.Address);
				Range affectedRange;
				try
				{
					// GetPasteTarget throws ApplicationException when the selection's shape does
					// not fit the copied range; the user is told, and nothing is pasted.
					affectedRange = PasteManager.GetPasteTarget(copiedRange, ws.Selection);
				}
                catch (ApplicationException)
				{
					MessageBox.Show(UIStringTable.InvalidPasteShape, "");
					return;
				}
				Contract.Assert(pasteRange.Worksheet == ws);
				Contract.Assert(affectedRange.Worksheet == ws);
				// make sure we are not about to have a huge overflow
				if (NeedsPasteWarning(affectedRange, pasteRange))
				{
					if (MessageBoxResult.Yes != MessageBox.Show(UIStringTable.PasteOverflow, "", MessageBoxButton.YesNo))
						return;
				}


				// The selection must be the paste range before Paste is called; a cut still
				// highlighted is moved, Paste emptying the source after reading it.
				ws.Selection = pasteRange;
				// The move flag is set only when the last clipboard operation was a cut and its
				// highlight is still shown.
				ws.Paste(copiedRange, new PasteInfo(fns.RangeFunction, fns.Transpose, ClipboardManager.LastWasCut && hl != null));
				if (hl != null)
				{
					// After a paste from a multi-cell source, the selection becomes the target
					// range the operation computes; a single-cell source keeps pasteRange
					// selected.
					if( hl is CellsRange )
					{
						var chl = (CellsRange)hl;
						if(!chl.IsSingleCell)
						{
							ws.Selection = fns.GetTargetRange(chl, ws);
						}
					}
					// Setting CutWasPasted makes isPastedCut block repeated pastes of this cut,
					// and the highlight and monitor are dropped.
					if (ClipboardManager.LastWasCut)
					{
						ClipboardManager.CutWasPasted = true;
						SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(sender);
					}
				}
			}
		}

		/// <summary>
		/// A cut is pasted once: a paste after that does nothing, while the clipboard still holds it.
		/// </summary>
		static bool isPastedCut()
		{
			return ClipboardManager.CutWasPasted && ClipboardManager.CopiedRange() != null;
		}

		/// <summary>
		/// Returns true only when the second range holds a cell with a value or formula that is not
		/// among the first range's cells; the call passes affectedRange first and pasteRange
		/// second.
		/// </summary>
		static bool NeedsPasteWarning(Range selection, Range affectedRange)
		{
			// A single cell on either side, or two ranges of equal size, never raise the warning.
			if (selection.Surface == 1 || affectedRange.Surface == 1)
				return false;
			if (selection.RowSpan == affectedRange.RowSpan && selection.ColumnSpan == affectedRange.ColumnSpan)
				return false;

			IEnumerable<Cell> selCells = selection.GetNonEmptyCells();
			IEnumerable<Cell> affCells = affectedRange.GetNonEmptyCells();

			selCells = selCells.Where(c => ((c.Value != null) || (c.Formula != null)));
			affCells = affCells.Where(c => ((c.Value != null) || (c.Formula != null)));

			// The dictionary serves only as a fast membership test for the non-empty cells of the
			// first range.
			Dictionary<Cell, Cell> dic = selCells.ToDictionary(c => c);

			affCells = affCells.Where(c => !dic.ContainsKey(c));
			return affCells.Any(c => true);
		}

		/// <summary>
		/// A single cell is returned unchanged; a cell range keeps its top-left cell and gets a far
		/// corner built from ColumnSpan-1 and RowSpan-1 in that order; any other range kind throws
		/// NotSupportedException.
		/// </summary>
		static Range TransposeRange(Range range)
		{
			if( range is SingleCellRange )
				return range;
			else if( range is CellsRange )
				return CellsRange.Create(range.Worksheet, new RangeAddress(range.Address.TopLeft, range.Address.TopLeft + new CellRelativeAddress(range.Address.ColumnSpan-1, range.Address.RowSpan-1)));
			else
				throw new NotSupportedException();
		}

		/// <summary>
		/// Reached only when there is neither a copied range nor clipboard text; an empty clipboard
		/// image leaves the sheet unchanged.
		/// </summary>
		static void onPasteImage(Worksheet worksheet)
		{
			Debug.WriteLine("Trying to paste image");
			var imgsource = Clipboard.GetImage();
			if (imgsource == null)
				return;
			BitmapSource b = ImageSourceHelper.CleanImageSource(imgsource);

			Picture p = new Picture(b);
			// The picture is anchored to one cell at its own desired width and height.
			var anchor = new OneCellAnchor(worksheet) { Content = p, Width = p.DesiredWidth, Height = p.DesiredHeight };
			worksheet.Anchors.Add(anchor);
		}

		/// <summary>
		/// The dialog edits the PasteSpecialOperation shown as its content; on accept, that same
		/// object drives the paste.
		/// </summary>
		static void onPasteSpecial(object sender, Worksheet workssheet, object parameter)
		{
			ContentControl cc = new ContentControl();

            var op = new PasteSpecialOperation();
            cc.Content = op;
			cc.Resources.MergedDictionaries.Add(new PasteSpecialOperationResources());
			WindowServices.ShowDialog(cc, ClipboardCommands.PasteSpecial.Text, sender as UIElement, (obj) => onPasteWithFunction(sender, op), (o) => false);
		}

		static void onPasteTranspose(object sender, Worksheet workssheet, object parameter)
		{
			// Transposing pastes values, formulas and all other parts, with the shape swapped by
			// TransposeRange.
			onPasteWithFunction(sender, new PasteSpecialOperation(RangeFunctions.ApplyAllAndFormula) { Transpose = true });
		}


		static void onPasteValues(object sender, Worksheet workssheet, object parameter)
		{
			onPasteWithFunction(sender, new PasteSpecialOperation(RangeFunctions.ApplyValue));
		}

		static void onPasteFormulas(object sender, Worksheet workssheet, object parameter)
		{
			onPasteWithFunction(sender, new PasteSpecialOperation(RangeFunctions.ApplyFormula));
		}

		static void onPasteNoBorders(object sender, Worksheet workssheet, object parameter)
		{
			onPasteWithFunction(sender, new PasteSpecialOperation(RangeFunctions.ApplyAllExceptBorders));
		}
	}
}
