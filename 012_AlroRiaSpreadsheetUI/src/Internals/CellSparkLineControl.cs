/*
 * Draws the worksheet's sparkline graphs into those of its target cells that lie in the current
 * pane. OnRender resolves a color scheme from the attached theme, walks every sparkline group, and
 * for each sparkline whose target is in the pane asks Create for a renderer matching the group's
 * type, given the target cell's pane-relative rect. The shared base keeps only the numeric values,
 * skips empty series and cells too small to draw in, insets the rect, and hands indexed points to
 * a line, column or stacked subclass. Redraws come from "Value" changes on row or column items,
 * plus the pane and layout changes the base class already handles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlroRia.Drawing;
using AlroRia.Drawing.UI;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Utility class purposed with rendering sparkline groups and items, i.e. sparkline graphs.
	/// </summary>
	internal class CellSparkLineControl : CellControl
	{
		private ColorScheme
		_previousScheme;

		/// <summary>
		/// Only "Value" changes on a row or column item redraw; other item property changes are
		/// ignored.
		/// </summary>
		protected override bool IsRenderProperty(string name)
		{
			switch (name)
			{
				case "Value":
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Called when a dependency property change the visual appearance of the sparkline graph and rendering is required.
		/// </summary>
		/// <param name="drawingContext">Current drawing context.</param>
		protected override void OnRender(DrawingContext drawingContext)
		{
			// The scheme handed to renderers comes from the theme and is null without one; the
			// base ColorScheme property is not read here.
			var theme = DrawingElement.GetTheme(this);
			ColorScheme scheme = null;
			if (theme != null)
				scheme = theme.ColorScheme;
			if (!ReferenceEquals(_previousScheme, scheme))
			{
				_previousScheme = scheme;
			}
			RenderCellSparkLines(drawingContext, scheme);
		}

		private void RenderCellSparkLines(DrawingContext drawingContext, ColorScheme colorScheme)
		{
			if (WorksheetPane == null)
				return;
			foreach (var sparklineGroup in WorksheetPane.Worksheet.SparkLineGroups)
				RenderSparkLineGroup(sparklineGroup, drawingContext, colorScheme);
		}

		private void RenderSparkLineGroup(SparkLineGroup sparklineGroup, DrawingContext drawingContext,
		                                  ColorScheme colorScheme)
		{
			// Sparklines whose Target lies outside the pane are skipped.
			foreach (var sparkLine in sparklineGroup.SparkLines.Where(l => WorksheetPane.Contains(l.Target)))
			{
				RenderSparkLine(sparklineGroup, sparkLine, drawingContext, colorScheme);
			}
		}

		private void RenderSparkLine(SparkLineGroup group, SparkLine line, DrawingContext drawingContext,
		                             ColorScheme colorScheme)
		{
			// The rect is the target cell's full span in pane coordinates; Create throws
			// NotSupportedException for any other group type.
			var renderer = SparkLineRendererBase.Create(group, line, colorScheme, GetRelativeRect(line.Target));
			renderer.TryRenderSparkLine(drawingContext);
		}

		/// <summary>
		/// Abstract base class for rendering a certain type of sparkline graph.
		/// </summary>
		private abstract class SparkLineRendererBase
		{
			protected readonly SparkLineGroup sparkLineGroup;
			protected readonly SparkLine sparkLine;

			protected readonly ColorScheme colorScheme;

			private readonly Rect
			rect;

			public SparkLineRendererBase(SparkLineGroup sparkLineGroup, SparkLine sparkLine, ColorScheme colorScheme,
				Rect rect)
			{
				this.sparkLineGroup = sparkLineGroup;
				this.sparkLine = sparkLine;
				this.colorScheme = colorScheme;
				this.rect = rect;
			}

			internal virtual void TryRenderSparkLine(DrawingContext drawingContext)
			{
				// Only boxed doubles survive, so text, integers and nulls are dropped, and X
				// indices count only the kept values; e.g. [1.0, "x", 3.0] becomes (0,1.0),(1,3.0)
				// with count 2.
				var sourceValues = new List<object>(sparkLine.GetValues());
				var values = new List<double>(sourceValues.OfType<double>());

				if (values.Count == 0)
					return;

				// Each side needs at least 8 pixels, because 4 are inset on each edge; a 30 by 20
				// cell draws into 22 by 12 starting 4 pixels in.
				if (rect.Height < 8 || rect.Width < 8)
					return; // too small

				var effectiveRenderRect = new Rect(
					rect.Left + 4, rect.Top + 4, rect.Width - 8, rect.Height - 8);

				RenderSparkLine(Indexed(values), drawingContext, effectiveRenderRect, values.Count);
			}

			internal static SparkLineRendererBase Create(SparkLineGroup @group, SparkLine line, ColorScheme colorScheme,
			                                             Rect rect)
			{
				switch (@group.Type)
				{
					case SparkLineType.Line:
						return new LineSparkLineRenderer(@group, line, colorScheme, rect);

					case SparkLineType.Column:
						return new ColumnSparkLineRenderer(@group, line, colorScheme, rect);

					case SparkLineType.Stacked:
						return new StackedSparkLineRenderer(@group, line, colorScheme, rect);

					default:
						throw new NotSupportedException();
				}
			}

			/// <summary>
			/// Items are indexed from 0, count is the number of items, and rect is already inset.
			/// </summary>
			internal abstract void RenderSparkLine(IEnumerable<DataItem> values, DrawingContext drawingContext, Rect rect,
			                                       int count);
		}

		/// <summary>
		/// Line renderer.
		/// </summary>
		private class LineSparkLineRenderer : SparkLineRendererBase
		{
			public LineSparkLineRenderer(SparkLineGroup sparkLineGroup, SparkLine sparkLine, ColorScheme colorScheme,
			                             Rect rect)
				: base(sparkLineGroup, sparkLine, colorScheme, rect)
			{
			}

			internal override void RenderSparkLine(IEnumerable<DataItem> pairs, DrawingContext drawingContext, Rect rect,
			                                       int count)
			{
				// Manual bounds win when set; otherwise the bounds come from the data, and the
				// lazy sequence is enumerated again for each pass.
				var max = sparkLineGroup.ManualMaximum.HasValue
				          	? sparkLineGroup.ManualMaximum.Value
				          	: pairs.Select(v => v.Y).Max();
				var min = sparkLineGroup.ManualMinimum.HasValue
				          	? sparkLineGroup.ManualMinimum.Value
				          	: pairs.Select(v => v.Y).Min();

				var delta = max - min;
				// Flat data with min equal to max gets delta 1, so every point lands on the bottom
				// edge instead of dividing by zero.
				if (delta <= 0) delta = 1;

				// X spreads the first index to Left and the last to Right: with Left 4, Width 22
				// and count 3, x is 4, 15 and 26. Y puts min on Bottom and max on Top.
				Func<DataItem, Point> pointCandidate = p =>
				                                       new Point(
				                                       	rect.Left + p.X*rect.Width/(count - 1),
				                                       	rect.Bottom - (p.Y - min)/delta*rect.Height);

				var points = pairs.Select(pointCandidate);

				var points2 = points.Select(p => (PathSegment) new LineSegment(p, true));

				// The figure starts at the first point; false leaves it open, and the geometry is
				// only stroked.
				var figure = new PathFigure(pointCandidate(pairs.First()), points2, false);

				var geometry = new PathGeometry(new[] {figure});

				// No fill, only a pen in the group's series color resolved against the scheme,
				// LineWeight wide.
				drawingContext.DrawGeometry(null,
				                            new Pen(
				                            	new SolidColorBrush(sparkLineGroup.ColorSeries.GetColor(colorScheme)),
				                            	sparkLineGroup.LineWeight), geometry);
			}
		}

		///<summary>
		///  Column sparkline renderer.
		///</summary>
		private class ColumnSparkLineRenderer : SparkLineRendererBase
		{
			public ColumnSparkLineRenderer(SparkLineGroup sparkLineGroup, SparkLine sparkLine, ColorScheme colorScheme,
			                               Rect rect)
				: base(sparkLineGroup, sparkLine, colorScheme, rect)
			{
			}

			internal override void RenderSparkLine(IEnumerable<DataItem> pairs, DrawingContext drawingContext,
			                                       Rect rect, int count)
			{
				var max = sparkLineGroup.ManualMaximum.HasValue
				          	? sparkLineGroup.ManualMaximum.Value
				          	: pairs.Select(p => p.Y).Max();
				var min = sparkLineGroup.ManualMinimum.HasValue
				          	? sparkLineGroup.ManualMinimum.Value
				          	: pairs.Select(p => p.Y).Min();

				var delta = max - min;
				if (delta <= 0) delta = 1;

				// Each value gets an equal slot; the bar fills the middle 80% with 10% margins, so
				// Width 22 and count 2 give 11-pixel slots and 8.8-pixel bars starting 1.1 in.
				var itemWidth = rect.Width/count;

				// Bars grow up from the bottom with height (Y-min)/delta*Height, floored at 0, so
				// values at or below min draw with zero height.
				Func<DataItem, Rect> rectCandidate = p => new Rect(rect.Left + p.X * itemWidth + itemWidth * 0.1,
				                                                rect.Bottom - Math.Max(0, (p.Y - min) / delta * rect.Height), itemWidth * 0.8, Math.Max(0, (p.Y - min) / delta * rect.Height));

				var dataRects = pairs.Select(rectCandidate);

				foreach (var item in dataRects)
					drawingContext.DrawRectangle(new SolidColorBrush(sparkLineGroup.ColorSeries.GetColor(colorScheme)), null,
					                             item);
			}
		}

		/// <summary>
		/// Stacked renderer.
		/// </summary>
		private class StackedSparkLineRenderer : SparkLineRendererBase
		{
			public StackedSparkLineRenderer(SparkLineGroup sparkLineGroup, SparkLine sparkLine, ColorScheme colorScheme,
			                                Rect rect)
				: base(sparkLineGroup, sparkLine, colorScheme, rect)
			{
				}

			internal override void RenderSparkLine(IEnumerable<DataItem> pairs, DrawingContext drawingContext, Rect rect,
			                                       int count)
			{
				// Only the sign matters here: positive values fill the top half, negative values
				// the bottom half, and zero draws a 1-pixel line at the middle, in slots sized as
				// in the column renderer.
				var itemWidth = rect.Width/count;

				foreach (var dataItem in pairs)
				{
					if (dataItem.Y > 0)
						drawingContext.DrawRectangle(new SolidColorBrush(sparkLineGroup.ColorSeries.GetColor(colorScheme)), null,
						                             new Rect(rect.Left + dataItem.X*itemWidth + itemWidth/10,
						                                      rect.Top,
						                                      itemWidth*0.8,
						                                      rect.Height/2));
					else if (dataItem.Y < 0)
						drawingContext.DrawRectangle(new SolidColorBrush(sparkLineGroup.ColorSeries.GetColor(colorScheme)), null,
						                             new Rect(rect.Left + dataItem.X*itemWidth + itemWidth/10,
						                                      rect.Top + rect.Height/2,
						                                      itemWidth*0.8,
						                                      rect.Height/2));
					else
						drawingContext.DrawRectangle(new SolidColorBrush(sparkLineGroup.ColorSeries.GetColor(colorScheme)), null,
						                             new Rect(rect.Left + dataItem.X*itemWidth + itemWidth/10,
						                                      rect.Top + rect.Height/2,
						                                      itemWidth*0.8,
						                                      1));
				}
			}
		}

		/// <summary>
		/// X is the zero-based position among the kept values and Y is the value itself.
		/// </summary>
		private class DataItem
		{
			public int
			X;
			public double
			Y;

			public DataItem(int x, double y)
			{
				X = x;
				Y = y;
			}
		}

		/// <summary>
		/// Lazy, so each enumeration numbers from 0 again and creates fresh items.
		/// </summary>
		private static IEnumerable<DataItem> Indexed(IEnumerable<double> source)
		{
			var index = 0;
			foreach (var value in source)
			{
				yield return new DataItem(index++, value);
			}
		}
	}
}
