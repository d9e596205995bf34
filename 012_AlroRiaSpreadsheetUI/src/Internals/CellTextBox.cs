using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Editor of the text of the edited cell (the inherited EditionElement.EditedCell): one line
	/// drawn from a CellTextSource, which the subclass chooses, with the caret and the selection.
	/// Keys and typed text go to the source through CellTextEditorSelection and
	/// CellTextEditorTyping.
	/// </summary>
	internal abstract class CellTextBox : Control
	{
		private CellTextSource _source;

		static CellTextBox()
		{
			EditionElement.EditedCellProperty.OverrideMetadata(typeof(CellTextBox),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, onEditedCellChanged));
			CellTextEditorSelection.RegisterClassHandlers(typeof(CellTextBox));
			CellTextEditorTyping.RegisterClassHandlers(typeof(CellTextBox));
			EventManager.RegisterClassHandler(typeof(CellTextBox), SpreadsheetElement.CommittingTextEvent, new RoutedEventHandler(onCommittingText));
		}

		public CellTextSource Source
		{
			get { return _source; }
			private set
			{
				if (_source != null)
					_source.PropertyChanged -= onSourceChanged;
				_source = value;
				if (_source != null)
					_source.PropertyChanged += onSourceChanged;
				InvalidateMeasure();
				InvalidateVisual();
			}
		}

		protected abstract CellTextSource CreateTextSource(EditedCell newValue, ColorScheme colorScheme, FontFamily fontFamily, double fontSize);

		private static void onEditedCellChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var box = (CellTextBox)d;
			var cell = (EditedCell)e.NewValue;
			box.Source = cell == null ? null : box.CreateTextSource(cell, cell.Cell.Worksheet.Workbook.Theme.ColorScheme, box.FontFamily, box.FontSize);
		}

		/// <summary>
		/// The pending text goes into the cell.
		/// </summary>
		private static void onCommittingText(object sender, RoutedEventArgs e)
		{
			var cell = EditionElement.GetEditedCell(sender);
			if (cell != null)
				cell.Commit(cell.Text);
		}

		private void onSourceChanged(object sender, PropertyChangedEventArgs e)
		{
			InvalidateMeasure();
			InvalidateVisual();
		}

		/// <summary>
		/// The text is one line, so its start is 0 and its end the length of the text.
		/// </summary>
		public int GetLineStart(int index)
		{
			return 0;
		}

		public int GetLineEnd(int index)
		{
			return Source.Length;
		}

		private TextLine formatLine()
		{
			var properties = new CellTextParagraphProperties(new FormulaBarCellTextRunProperties(EditionElement.GetEditedCell(this), FontFamily, FontSize),
				FlowDirection, TextAlignment.Left, TextWrapping.NoWrap);
			return TextFormatter.Create().FormatLine(Source, 0, Math.Max(ActualWidth, 1), properties, null);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			if (Source == null)
				return new Size();
			using (TextLine line = formatLine())
				return new Size(Math.Min(line.WidthIncludingTrailingWhitespace, constraint.Width), line.Height);
		}

		/// <summary>
		/// Draws the text and, while focused, the caret at the moving end of the selection.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			// The transparent background takes the mouse clicks.
			drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
			if (Source == null)
				return;
			using (TextLine line = formatLine())
			{
				line.Draw(drawingContext, new Point(), InvertAxes.None);
				if (IsKeyboardFocused)
				{
					double x = line.GetDistanceFromCharacterHit(new CharacterHit(Source.OtherIndex, 0));
					drawingContext.DrawLine(new Pen(Foreground ?? Brushes.Black, 1), new Point(x, 0), new Point(x, line.Height));
				}
			}
		}

		protected override void OnGotFocus(RoutedEventArgs e)
		{
			InvalidateVisual();
		}

		protected override void OnLostFocus(RoutedEventArgs e)
		{
			InvalidateVisual();
		}

		/// <summary>
		/// A click puts the caret at the character under the mouse; with Shift it selects up to it.
		/// </summary>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			if (Source == null || e.ChangedButton != MouseButton.Left)
				return;
			Focus();
			int index = getIndexAt(e.GetPosition(this));
			if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
				Source.Select(index);
			else
				Source.Move(index);
			CaptureMouse();
			e.Handled = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (Source != null && IsMouseCaptured && e.LeftButton == MouseButtonState.Pressed)
				Source.Select(getIndexAt(e.GetPosition(this)));
		}

		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			if (IsMouseCaptured)
				ReleaseMouseCapture();
		}

		private int getIndexAt(Point point)
		{
			using (TextLine line = formatLine())
			{
				CharacterHit hit = line.GetCharacterHitFromDistance(point.X);
				return hit.FirstCharacterIndex + hit.TrailingLength;
			}
		}
	}
}
