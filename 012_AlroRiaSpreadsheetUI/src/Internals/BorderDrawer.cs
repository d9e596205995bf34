using System;
using System.Windows;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Draws the sides and diagonals of a set of borders along a rectangle, each with the pen the
	/// caller supplies for it.
	/// </summary>
	internal static class BorderDrawer
	{
		public static void DrawBorders(DrawingContext drawingContext, Borders borders, Rect rect, ColorScheme colorScheme, Func<Border, ColorScheme, Pen> getPen)
		{
			Action<Border, Point, Point> draw = (border, from, to) =>
			{
				if (border != null && border.Style != BorderStyle.None)
					drawingContext.DrawLine(getPen(border, colorScheme), from, to);
			};
			draw(borders.Left, rect.TopLeft, rect.BottomLeft);
			draw(borders.Top, rect.TopLeft, rect.TopRight);
			draw(borders.Right, rect.TopRight, rect.BottomRight);
			draw(borders.Bottom, rect.BottomLeft, rect.BottomRight);
			// Diagonal stands for both diagonal lines.
			draw(borders.DiagonalDown ?? borders.Diagonal, rect.TopLeft, rect.BottomRight);
			draw(borders.DiagonalUp ?? borders.Diagonal, rect.BottomLeft, rect.TopRight);
		}
	}
}
