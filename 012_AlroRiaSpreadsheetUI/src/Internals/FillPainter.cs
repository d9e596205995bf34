/*
 * Paints a cell's Fill into a WPF DrawingContext, rounding rects against the element given at
 * construction. DrawRectangle is the entry point. It skips null fills and black-and-white mode.
 * Solid and non-pattern fills get the cached brush from FillToBrushConverter, and other pattern
 * types get a tiled DrawingBrush built here. GetPatternSize and GetPatternRects must agree: each
 * foreground rect lies inside the tile, in pattern units.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Media;
	using AlroRia.Drawing;
	using AlroRia.UI.Internals;

	internal class FillPainter
	{
		private readonly DrawingContext drawingContext;
		private readonly ColorScheme colorScheme;
		private readonly ColorMode mode;

		/// <summary>
		/// Created from the element passed to the constructor; used only to round the target rect
		/// of two-colour pattern fills.
		/// </summary>
		private LayoutRounder _layoutRounder;
		private Pen pen;

		public FillPainter(FrameworkElement element, DrawingContext drawingContext, ColorScheme colorScheme, ColorMode colorMode)
		{
			this.drawingContext = drawingContext;
			this.colorScheme = colorScheme;
			this.mode = colorMode;
			this._layoutRounder = new LayoutRounder(element);
		}

		/// <summary>
		/// Fills rect with no outline; a null brush draws no fill.
		/// </summary>
		private void DrawRectangle(Brush brush, Rect rect)
		{
			drawingContext.DrawRectangle(brush, null, rect);
		}

		public void DrawRectangle(Fill fill, Rect rect)
		{
			if (fill == null)
				return;

			// In black-and-white mode no fill is painted at all, so cells stay unfilled.
			if (mode == ColorMode.BlackAndWhite)
				return;

			if (fill is PatternFill)
			{
				PatternFill patternFill = (PatternFill)fill;

				// A non-solid pattern with neither colour has nothing to paint. A solid fill
				// continues even without colours, because the converter gives it black.
				if (patternFill.ForegroundColor == null && patternFill.BackgroundColor == null && patternFill.Type != PatternType.Solid)
					return;

				switch (patternFill.Type)
				{
					case PatternType.None:
						return;

					case PatternType.Solid:

						// Solid fills use the converter's cached single-colour brush, not a tile.
						DrawRectangle(getBrush(mode, fill, this.colorScheme), rect);
						break;

					default:
						DrawPatternRectangle(patternFill, rect);
						break;
				}
			}
			else
			{
				DrawRectangle(getBrush(mode, fill, this.colorScheme), rect);
			}
		}

		/// <summary>
		/// With no foreground colour only the background colour is painted, over the unrounded
		/// rect. Otherwise a new tiled brush is built on each call and drawn over the rect after
		/// _layoutRounder rounds it.
		/// </summary>
		private void DrawPatternRectangle(PatternFill patternFill, Rect rect)
		{
			// A missing background colour, or a null brush from the converter, becomes transparent
			// so the pattern shows over whatever lies beneath.
			var backgroundBrush = ColorToBrushConverter.GetBrush(patternFill.BackgroundColor, colorScheme) ?? Brushes.Transparent;

			if (patternFill.ForegroundColor == null)
			{
				drawingContext.DrawRectangle(backgroundBrush, null, rect);
			}
			else
			{
				Brush foregroundBrush = ColorToBrushConverter.GetBrush(patternFill.ForegroundColor, colorScheme);
				drawingContext.DrawRectangle(GetPatternBrush(patternFill.Type, foregroundBrush, backgroundBrush), null, _layoutRounder.RoundRect(rect));
			}
		}

		/// <summary>
		/// Foreground cells of each pattern, in pattern units. For example, MediumGray puts (0,1)
		/// and (1,0) in a 2×2 tile, which repeats as a checkerboard. Overlapping rects, as in
		/// LightGrid, paint the same cell twice. None, Solid and any unlisted type throw
		/// NotSupportedException.
		/// </summary>
		private static IEnumerable<Rect> GetPatternRects(PatternType type)
		{
			switch (type)
			{
				case PatternType.MediumGray:
					yield return new Rect(0, 1, 1, 1);
					yield return new Rect(1, 0, 1, 1);
					break;

				case PatternType.DarkGray:
					yield return new Rect(0, 0, 1, 4);
					yield return new Rect(1, 1, 1, 1);
					yield return new Rect(2, 0, 1, 4);
					yield return new Rect(3, 3, 1, 1);
					break;

				case PatternType.LightGray:
					yield return new Rect(0, 0, 1, 1);
					yield return new Rect(2, 1, 1, 1);
					yield return new Rect(0, 2, 1, 1);
					yield return new Rect(2, 3, 1, 1);
					break;

				case PatternType.Gray125:
					yield return new Rect(1, 1, 1, 1);
					yield return new Rect(3, 3, 1, 1);
					break;

				case PatternType.Gray0625:
					yield return new Rect(1, 1, 1, 1);
					yield return new Rect(5, 5, 1, 1);
					break;

				case PatternType.DarkTrellis:
					yield return new Rect(0, 0, 4, 1);
					yield return new Rect(0, 1, 2, 1);
					yield return new Rect(0, 2, 4, 1);
					yield return new Rect(2, 3, 2, 1);
					break;

				case PatternType.DarkGrid:
					yield return new Rect(0, 0, 2, 2);
					yield return new Rect(2, 2, 2, 2);
					break;

				case PatternType.DarkHorizontal:
					yield return new Rect(0, 0, 4, 2);
					break;

				case PatternType.DarkVertical:
					yield return new Rect(0, 0, 2, 4);
					break;

				case PatternType.LightHorizontal:
					yield return new Rect(0, 0, 4, 1);
					break;

				case PatternType.LightVertical:
					yield return new Rect(0, 0, 1, 4);
					break;

				case PatternType.LightGrid:
					yield return new Rect(0, 0, 1, 4);
					yield return new Rect(0, 0, 4, 1);
					break;

				case PatternType.LightTrellis:
					yield return new Rect(0, 0, 1, 1);
					yield return new Rect(1, 1, 1, 1);
					yield return new Rect(2, 2, 1, 1);
					yield return new Rect(3, 3, 1, 1);
					yield return new Rect(1, 3, 1, 1);
					yield return new Rect(3, 1, 1, 1);
					break;

				case PatternType.DarkDown:
					yield return new Rect(0, 0, 2, 1);
					yield return new Rect(1, 1, 2, 1);
					yield return new Rect(2, 2, 2, 1);
					yield return new Rect(3, 3, 1, 1);
					yield return new Rect(0, 3, 1, 1);
					break;

				case PatternType.DarkUp:
					yield return new Rect(3, 0, 1, 1);
					yield return new Rect(0, 0, 1, 1);
					yield return new Rect(2, 1, 2, 1);
					yield return new Rect(1, 2, 2, 1);
					yield return new Rect(0, 3, 2, 1);
					break;

				case PatternType.LightDown:
					yield return new Rect(0, 0, 1, 1);
					yield return new Rect(1, 1, 1, 1);
					yield return new Rect(2, 2, 1, 1);
					yield return new Rect(3, 3, 1, 1);
					break;

				case PatternType.LightUp:
					yield return new Rect(3, 0, 1, 1);
					yield return new Rect(2, 1, 1, 1);
					yield return new Rect(1, 2, 1, 1);
					yield return new Rect(0, 3, 1, 1);
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The background square covering the whole tile is added first and the foreground rects
		/// after it, so the foreground paints on top. A null foreground returns the plain
		/// background brush without building a tile.
		/// </summary>
		private static Brush GetPatternBrush(PatternType type, Brush foregroundBrush, Brush backgroundBrush)
		{
			if (foregroundBrush == null)
				return backgroundBrush;
				
			if (backgroundBrush == null)
				backgroundBrush = Brushes.Transparent;
				
			DrawingBrush db = new DrawingBrush();
			DrawingGroup dg = new DrawingGroup();
			Size patternSize = GetPatternSize(type);
			// Debug-only check that every rect lies inside the tile, so the drawing's extent
			// matches the tile size.
			foreach (Rect r in GetPatternRects(type))
			{
				Debug.Assert(r.Right <= patternSize.Width);
				Debug.Assert(r.Bottom <= patternSize.Height);
			}
			dg.Children.Add(new GeometryDrawing(backgroundBrush, null, new RectangleGeometry(new Rect(new Point(), patternSize))));
			foreach (Rect r in GetPatternRects(type))
				dg.Children.Add(new GeometryDrawing(foregroundBrush, null, new RectangleGeometry(r)));

			// Tile the generated brush.
			db.Drawing = dg;
			db.TileMode = TileMode.Tile;
			// Absolute viewport units make one pattern unit one device-independent unit.
			// DarkHorizontal's 4×4 tile with foreground (0,0,4,2) therefore repeats every 4 units
			// as 2-unit stripes.
			db.ViewportUnits = BrushMappingMode.Absolute;
			db.Viewport = new Rect(new Point(), patternSize);
			return db;
		}

		/// <summary>
		/// Tile edge in pattern units: 2 for MediumGray, 8 for Gray0625 and 4 for the other listed
		/// patterns. None and Solid throw, so callers must route them elsewhere, as DrawRectangle
		/// does.
		/// </summary>
		public static Size GetPatternSize(PatternType type)
		{
			switch (type)
			{
				case PatternType.None:
				case PatternType.Solid:
					throw new NotSupportedException();
					
				case PatternType.MediumGray:
					return new Size(2, 2);
				
				case PatternType.Gray0625:
					return new Size(8, 8);

				case PatternType.DarkGray:
				case PatternType.LightGray:
				case PatternType.DarkHorizontal:
				case PatternType.DarkVertical:
				case PatternType.DarkDown:
				case PatternType.DarkUp:
				case PatternType.DarkGrid:
				case PatternType.DarkTrellis:
				case PatternType.LightHorizontal:
				case PatternType.LightVertical:
				case PatternType.LightDown:
				case PatternType.LightUp:
				case PatternType.LightGrid:
				case PatternType.LightTrellis:
				case PatternType.Gray125:
					return new Size(4, 4);
				
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Returns no brush in black-and-white mode, and the cached converter brush in Normal or
		/// any other mode.
		/// </summary>
		private static Brush getBrush(ColorMode mode, Fill foreground, ColorScheme scheme)
		{
			switch (mode)
			{
				case ColorMode.Normal:
				default:
					{
						break;
					}

				case ColorMode.BlackAndWhite:
					return null;
			}
			return FillToBrushConverter.GetBrush(foreground, scheme);
		}
	}
}
