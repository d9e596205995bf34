/*
 * Renders one spreadsheet cell's text into a WPF DrawingContext. RenderCell first returns early
 * for cells with no area, no cell object, no value and no comment, a data bar that hides values,
 * or all rows and columns hidden. It then takes text layout from the caller's provider, shifts the
 * origin for horizontal and vertical alignment, and picks a clip for wrapped, overflowing or
 * too-wide text. It draws the text and adds a red triangle for commented cells. The returned
 * rectangle is the cell rectangle, or the text's extent when it overflows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Drawing;
using Geometry = System.Windows.Media.Geometry;
using System.Linq;

using AlroRia.Spreadsheet.UI.Properties;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using AlroRia.Spreadsheet.UI;

namespace AlroRia.Spreadsheet.UI.Internals
{
	public static class TempDrawingHelper
	{
		/// <summary>
		/// Nearly transparent fill (alpha 15 of 255) painted over every cell that passes the
		/// zero-size check.
		/// </summary>
		static readonly Brush testBrush = new SolidColorBrush(Color.FromArgb(15,128,128,60));
		static Geometry _commentGeometry;
		/// <summary>
		/// Built lazily on first use and then shared: a filled right triangle with corners (0,0),
		/// (0,6) and (-6,0), so it lies left of and below its origin.
		/// </summary>
		static Geometry CommentGeometry
		{
			get
			{
				if (_commentGeometry == null)
				{
					_commentGeometry = new PathGeometry(new List<PathFigure>(new[]
			        {
						new PathFigure(new Point(0,0), new List<PathSegment>(new PathSegment[]
						{
							new LineSegment(new Point(0,6),false),
							new LineSegment(new Point(-6,0),false),
							new LineSegment(new Point(0,0),false),
						}), true)	
			        }));	
				}
				return _commentGeometry;
			}
		}

		/// <summary>
		/// Moves the triangle's origin to the cell's top-right corner, so the 6-pixel triangle sits
		/// inside that corner; it has fill only and no pen.
		/// </summary>
		static void renderCommentTriangle(DrawingContext drawingContext, Point origin, double width)
		{
			using (new TransformContext(drawingContext, new TranslateTransform(origin.X + width, origin.Y)))
			{
				drawingContext.DrawGeometry(Brushes.Red, null, CommentGeometry);
			}
		}

		/// <summary>
		/// Selected mode always draws black text; every other mode converts the cell's foreground
		/// color through the workbook color scheme.
		/// </summary>
		static Brush getBrush(SpreadsheetColor foreground, ColorScheme scheme, ColorMode mode)
		{
			switch (mode)
			{
				default: 
					return ColorToBrushConverter.GetBrush(foreground, scheme);
				case ColorMode.Selected: 
					return Brushes.Black;
			}
		}

		internal static Rect RenderCell(DrawingContext drawingContext, CellArrangeInfo cellArrangeInfo, Func<Cell, CellTextRenderingInformation> provider, ColorMode mode, Func<Cell, Rect> rectFn)
		{
			var rectToReturn = cellArrangeInfo.CellRect;
			try
			{
				// A cell with no height, or with no width and no overflow room, has nothing
				// visible to draw.
				if (cellArrangeInfo.CellHeight == 0
				    || (cellArrangeInfo.CellWidth == 0
				        && cellArrangeInfo.MaxBoundsWithOverflow.Width == 0))
				{
					return rectToReturn;
				}
				//--Draw Recatngle For Testing
				drawingContext.DrawRectangle(testBrush, null, cellArrangeInfo.CellRect);

				var cell = cellArrangeInfo.Cell;

				if (cell == null)
				{
					return rectToReturn;
				}

				if (cell.Value == null && cell.Comment == null)
				{
					return rectToReturn;	
				}

				// Bug no:5808 - If the conditional formatting is Data Bar with Hide Value, 
				// we should not draw anything
				if (cell.ConditionalFormattings != null)
				{
					foreach (ConditionalFormatting conditionalFormatting in cell.ConditionalFormattings)
					{
						if (conditionalFormatting.Rules.OfType<DataBarFormattingRule>().Any(r => !r.DataBar.ShowValue))
						{
							return rectToReturn;
						}
					}
				}

				// The cell is skipped only when every column from GetColumns and every row from
				// GetRows is hidden, so a cell whose own row or column is hidden can still draw
				// through its other rows or columns.
				if (!cell.Column.IsVisible || !cell.Row.IsVisible)
				{
					if (cell.GetColumns().All(column => !column.IsVisible) && cell.GetRows().All(row => !row.IsVisible))
					{
						return rectToReturn;
					}
				}
				var cellTextInformation = provider(cell);

				var cValue = cell.Value as double?;
				// Following condition is added to ensure that when the GeneralFormat is used, update the CharacterWidth
				// when then column is resized so that the number is rendered with the correct number of decimals. 
				if (cValue != null && cell.Format is GeneralFormat)
				{
					// The cached layout records the column width it was made for; when the width
					// has changed, the provider is called again for a numeric value in general
					// format.
					if (cell.Column.ActualCharacterWidth != cellTextInformation.lastColumnWidth)
						cellTextInformation = provider(cell);
				}

				var formattedText = cellTextInformation.FormattedText;

				var origin = cellArrangeInfo.CellOrigin;

				var tw = cell.TextWrapping;

				switch (cell.ActualHorizontalAlignment)
				{
					// Left text gets a 2-pixel pad plus 10 pixels per indentation level, e.g.
					// indentation 2 gives 22 pixels.
					case HorizontalCellAlignment.Left:
						origin.Offset(2, 0);
						origin.Offset(10*cell.Indentation, 0);
						break;
					case HorizontalCellAlignment.Center:

						// The origin moves to the cell's middle only for unwrapped, non-special
						// text; wrapped text keeps the cell's left edge as its origin.
						if (cellTextInformation.IsSpecial == false)
						{
							if(tw == TextWrapping.NoWrap)
							origin.Offset(cellArrangeInfo.CellWidth / 2, 0);
						}
						break;
					case HorizontalCellAlignment.CenterContinuous:
						// Walks right over neighbours that are empty and also center-continuous,
						// then centers across the whole run: origin at 100 and the last cell's
						// right edge at 400 moves the origin 150 to 250.
						Func<Cell, bool> checker = (c) => c != null && c.Value == null && c.ActualHorizontalAlignment == HorizontalCellAlignment.CenterContinuous;
						Cell next = cell;
						while (checker(next.GetNeighbor(NavigationDirection.Right)))
						{
							next = next.GetNeighbor(NavigationDirection.Right);
						}

						var offset = rectFn(next).Right - origin.X;
						if (tw == TextWrapping.NoWrap)
						origin.Offset(offset / 2, 0);
						break;
					case HorizontalCellAlignment.Right:
						// Unwrapped text is anchored at the right edge, and all non-special text
						// then moves 2 pixels back inside it.
						if (cellTextInformation.IsSpecial == false)
						{
							if (tw == TextWrapping.NoWrap)
							origin.Offset(cellArrangeInfo.CellWidth, 0);
							origin.Offset(-2, 0);
						}
						break;
				}

				switch (cell.VerticalAlignment)
				{
					case VerticalCellAlignment.Top:
						break;
					case VerticalCellAlignment.Middle:
						// The text is centered in the spare height, e.g. cell 20 and text 14 gives
						// a 3-pixel offset; Max keeps the offset at zero when the text is taller
						// than the cell.
						origin.Offset(0, System.Math.Max(0, cellArrangeInfo.CellHeight - cellTextInformation.TextHeight) / 2);
						break;
					case VerticalCellAlignment.Bottom:
						// Bottom keeps a 2-pixel margin: cell 20 and text 14 gives a 4-pixel
						// offset.
						origin.Offset(0, System.Math.Max(0, cellArrangeInfo.CellHeight - 2 - cellTextInformation.TextHeight));
						break;
				}

				RectangleGeometry clip = null, textClip = null;
				if (tw != TextWrapping.NoWrap)
				{
					// Wrapped text is limited to the cell width and is laid out in full height,
					// because the height limit is at least the text height; text taller than the
					// cell is clipped to it.
					cellTextInformation.FormattedText.MaxTextWidth = cellArrangeInfo.CellWidth;
					var ft = System.Math.Max(cellArrangeInfo.CellHeight, cellTextInformation.FormattedText.Height);
					cellTextInformation.FormattedText.MaxTextHeight = ft;
					if (ft > cellArrangeInfo.CellHeight)
					{
						textClip = new RectangleGeometry(new Rect(cellArrangeInfo.CellOrigin, new Size(cellArrangeInfo.CellWidth, cellArrangeInfo.CellHeight)));
					}
				}
				else if (cell.CanOverflow)
				{
					// Right-aligned overflow text ends at the origin, so its rectangle starts one
					// text width to the left; other text starts at the origin.
					if (cellTextInformation.FormattedText.TextAlignment == TextAlignment.Right)
						rectToReturn = new Rect(origin.X - cellTextInformation.TotalTextWidth, cellArrangeInfo.CellOrigin.Y, cellTextInformation.TotalTextWidth, cellArrangeInfo.CellHeight);
					else
						rectToReturn = new Rect(origin.X, cellArrangeInfo.CellOrigin.Y, cellTextInformation.TotalTextWidth, cellArrangeInfo.CellHeight);
					if (cellArrangeInfo.NeedsClip(new Size(cellTextInformation.TotalTextWidth, cellTextInformation.TextHeight)))
					{
						// The clip width is capped at 100000 so an unbounded overflow area still
						// gives a finite rectangle.
						double rw = cellArrangeInfo.MaxBoundsWithOverflow.Width;
						if (rw > 100000) rw = 100000;
						Rect rect;
						switch (cell.ActualHorizontalAlignment)
						{
							case HorizontalCellAlignment.Center:
							case HorizontalCellAlignment.CenterContinuous:
								// Centered text can spill both ways, so its clip starts at the
								// overflow bounds' minimum instead of the cell origin.
								rect = new Rect(cellArrangeInfo.MaxBoundsWithOverflow.Min, cellArrangeInfo.CellOrigin.Y, Math.Min(cellArrangeInfo.MaxBoundsWithOverflow.Width, 100000), cellArrangeInfo.CellHeight);
								System.Diagnostics.Contracts.Contract.Assert(rect.Width < 1e12);
								break;
							default:
								rect = new Rect(cellArrangeInfo.CellOrigin, new Size(rw, cellArrangeInfo.CellHeight));
								break;
						}

						clip = new RectangleGeometry(rect);
						System.Diagnostics.Contracts.Contract.Assert(clip.Bounds.Width < 1e15);
					}
				}
				else
				{
					FormattedText hashSigns = null;
					//--If cell value exceeds column width
					if (cellTextInformation.TotalTextWidth > cellArrangeInfo.CellWidth)
					{
						// Text wider than a cell that can't overflow is replaced by hash signs in
						// the cell's font, size and brush, clipped to the cell.
						hashSigns = new FormattedText("###############################################################", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, cell.Typeface, cell.ActualFontSizeInPixel, getBrush(cell.ActualForeground, cell.Worksheet.Workbook.ColorScheme,mode))
						{
							TextAlignment = cell.TextAlignment
						};

						clip = new RectangleGeometry(cellArrangeInfo.CellRect);
						System.Diagnostics.Contracts.Contract.Assert(clip.Bounds.Width < 1e15);
					}

					//--Only if clip has not been assign due to width being exceeded
					//--fallback on height issues
					if (cellTextInformation.TextHeight > cellArrangeInfo.CellHeight && clip == null)
					{
						clip = new RectangleGeometry(cellArrangeInfo.CellRect);
						System.Diagnostics.Contracts.Contract.Assert(clip.Bounds.Width < 1e15);
					}

					//--Display hash signs if a width or height issue
					if (hashSigns != null)
					{
						// The hash signs are drawn and the method returns at once, so no comment
						// triangle is drawn for such cells.
						System.Diagnostics.Contracts.Contract.Assert(clip != null);
						drawingContext.PushClip(clip);
						drawingContext.DrawText(hashSigns, origin);
						drawingContext.Pop();
						return rectToReturn;
					}
				}

				// Pushes happen in the order clip, text clip, transform; each Pop removes the
				// latest push, so every push here needs exactly one matching Pop below.
				if(clip != null)
				{
					Contract.Assert(clip.Bounds.Width < 1e12);
					drawingContext.PushClip(clip);
				}
				if (textClip != null)
				{
					drawingContext.PushClip(textClip);	
				}
				if (cellTextInformation.Transform != null)
				{
					drawingContext.PushTransform(cellTextInformation.Transform);
				}


				// Two-part text draws its left part 2 pixels in from the origin and its right part
				// 2 pixels in from the cell's right edge; repeat text takes precedence and is
				// sized to the cell width.
				if (cellTextInformation.RightFormattedText != null)
				{
					if (cellTextInformation.HasRepeatText)
					{
						var repeatText = cellTextInformation.GetRepeatText(cellArrangeInfo.CellWidth, new CellDisplayInfoKey(cell, mode), mode);
						if (repeatText != null)
							drawingContext.DrawText(repeatText, origin);
					}
					else
					{
						drawingContext.DrawText(cellTextInformation.FormattedText, new Point(origin.X + 2, origin.Y));
						drawingContext.DrawText(cellTextInformation.RightFormattedText, new Point(origin.X + cellArrangeInfo.CellWidth - 2, origin.Y));
					}
				}
				else if (cellTextInformation.HasRepeatText)
				{
					var repeatText = cellTextInformation.GetRepeatText(cellArrangeInfo.CellWidth, new CellDisplayInfoKey(cell, mode), mode);
					if (repeatText != null)
						drawingContext.DrawText(repeatText, origin);
				}
				else
				{
					drawingContext.DrawText(formattedText, origin);
				}

				if (cellTextInformation.Transform != null)
				{
					drawingContext.Pop();
				}
				if(clip!=null)
				{
					drawingContext.Pop();
				}
				if(textClip!=null)
				{
					drawingContext.Pop();
				}

				// Drawn after every Pop, so the triangle is neither clipped nor transformed with
				// the text.
				if (cell.Comment != null)
				{
					renderCommentTriangle(drawingContext, cellArrangeInfo.CellOrigin, cellArrangeInfo.CellWidth);
				}

				return rectToReturn;
			}
			catch (System.Exception)
			{
				// Any exception while rendering draws a pink marker at the drawing context's
				// origin and still returns the cell rectangle, so the caller's layout continues.
				drawingContext.DrawText(new FormattedText("INTERNAL ERROR", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Aial"), 12, Brushes.Pink), new Point(0, 0));
				return rectToReturn;
			}
		}
	}
}
