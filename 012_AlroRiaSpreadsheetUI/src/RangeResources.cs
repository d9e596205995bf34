using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using AlroRia.Media;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
	public class RangeResources : ResourceDictionary, IComponentConnector, IStyleConnector
	{

		public RangeResources()
		{
			this.InitializeComponent();
		}

		private void selectionMouseDown(object sender, MouseButtonEventArgs e)
		{
			var outline = (FrameworkElement)sender;
			e.Handled = true;
			outline.CaptureMouse();
			DragDropManager.SetIsDown(outline, true);
			DragDropManager.SetStartPoint(outline, e.GetPosition(outline));
		}

		private void selectionMouseUp(object sender, MouseButtonEventArgs e)
		{
			DragDropManager.DragSourceElement = null;
			DragDropManager.SetIsDown((DependencyObject)sender, false);
			Mouse.Capture(null);
		}

		private void selectionMouseMove(object sender, MouseEventArgs e)
		{
			var outline = (FrameworkElement)sender;
			if (DragDropManager.GetIsDown(outline))
			{
				Point pt = DragDropManager.GetStartPoint((DependencyObject)sender);
				if (Math.Abs(e.GetPosition(outline).X - pt.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(e.GetPosition(outline).Y - pt.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					DragStarted(sender, outline, e);
				}
			}
		}

		private void DragStarted(object sender, DependencyObject outline, MouseEventArgs e)
		{
			var thumb = (FrameworkElement)sender;
			var range = (Range)thumb.DataContext;
			var presenter = (ContentPresenter)thumb.TemplatedParent;
			var box = (ContentControl)presenter.TemplatedParent;
			var grid = (WorksheetGrid)box.Parent;
			
			var worksheet = range.Worksheet;
			DragDropManager.StartDrag(grid);
			DragDropManager.SetIsDown(outline, false);
			var dataObject = DataObjectFactory.CreateDataObject(DragDropFormats.SpreadsheetSelection, worksheet.Selection.Label);

			var position = e.GetPosition(grid);
			var hit = grid.GetCellAddressAt(position);

			if (range == null)
				return;

			CellRelativeAddress offset;
			if (range is CellsRange)
			{
				var cellsRange = (CellsRange)range;
				offset = hit - cellsRange.TopLeftCell.Address;
				if (offset.Row == -1)
					offset = new CellRelativeAddress(0, offset.Column);
				if (offset.Column == -1)
					offset = new CellRelativeAddress(offset.Row, 0);
				if (!(offset.Row < cellsRange.RowSpan))
					offset = new CellRelativeAddress(cellsRange.RowSpan - 1, offset.Column);
				if (!(offset.Column < cellsRange.ColumnSpan))
					offset = new CellRelativeAddress(offset.Row, cellsRange.ColumnSpan - 1);
				DragDropManager.SetDragOffset(grid, offset);
			}
			else if (range is FullRowRange)
			{
				offset = new CellRelativeAddress(hit.Row - ((FullRowRange)range).FirstRow.Index, 0);
				if (offset.Row < 0)
					offset = new CellRelativeAddress(0, 0);
				DragDropManager.SetDragOffset(grid, offset);
			}
			else if (range is FullColumnRange)
			{
				offset = new CellRelativeAddress(0, hit.Column - ((FullColumnRange)range).FirstColumn.Index);
				if (offset.Column < 0)
					offset = new CellRelativeAddress(0, 0);
				DragDropManager.SetDragOffset(grid, offset);
			}
			else
			{
				DragDropManager.SetDragOffset(grid, null);
			}

			DragDropManager.DoDragDrop(grid, dataObject, DragDropEffects.Copy | DragDropEffects.Move);
		}

		private static T GetAncestor<T>(DependencyObject obj) where T : DependencyObject
		{
			if (obj is T)
				return (T)obj;
			else
				return GetAncestor<T>(System.Windows.Media.VisualTreeHelper.GetParent(obj));
		}

		private void OnFillHandleQueryCursor(object sender, QueryCursorEventArgs args)
		{
			args.Cursor = (Keyboard.Modifiers & ModifierKeys.Control) != 0 ? OfficeCursors.FillIncrement : OfficeCursors.Fill;
			args.Handled = true;
		}

		private void OnFillHandleMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var source = (Label)sender;
			if (e.LeftButton != MouseButtonState.Pressed)
				return;

			e.Handled = true;

			var cellsRange = (CellsRange)source.DataContext;
			var firstCell = cellsRange.FirstCell;
			var incrementRange = cellsRange.Worksheet.GetAutoIncrementRange(firstCell);

			if (incrementRange == null)
				return;

			SpreadsheetElement.SetAutoFillFor(sender, new AutoFill(cellsRange, sender as UIElement));
			var editor = EditionElement.GetEditorRoot((DependencyObject)sender);
			var autoFill = SpreadsheetElement.GetAutoFillFor(sender);
			autoFill.SetTarget(NavigationDirection.Down, incrementRange.RowSpan - 1);
			autoFill.Apply();
			SpreadsheetElement.SetHighlight(editor, null);
			SpreadsheetElement.SetAutoFill(editor, null);
		}

		private void OnFillHandleMouseDown(object sender, MouseButtonEventArgs e)
		{
			var source = (Label)sender;
			if (e.LeftButton != MouseButtonState.Pressed && e.RightButton != MouseButtonState.Pressed)
				return;

			e.Handled = true;

			var range = (Range)source.DataContext;
			if (range == null)
				return;
			if (range.Worksheet.Selection == null)
				return;
			if (!(range.Worksheet.Selection is CellsRange))
				return;

			var cellsRange = (CellsRange)range.Worksheet.Selection;
			SpreadsheetElement.SetAutoFillFor(sender, new AutoFill(cellsRange, sender as UIElement));
			Mouse.Capture(source);
		}

		private void OnFillHandleMouseUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			var source = (Label)sender;
			var cellsRange = (Range)source.DataContext;
			if (cellsRange == null)
				return;

			var editorRoot = EditionElement.GetEditorRoot(source);
			var autoFill = SpreadsheetElement.GetAutoFillFor(sender);
			if (autoFill != null)
			{
				autoFill.UseIncrement = autoFill.HasNaturalIncrement;
				if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
					autoFill.UseIncrement = !autoFill.UseIncrement;

				autoFill.Apply();
			}
			SpreadsheetElement.ForgetHightlightForAndClipboardMonitor(editorRoot);
			SpreadsheetElement.SetAutoFillFor(editorRoot, null);
			source.ReleaseMouseCapture();

		}

		private void OnFillHandleMouseMove(object sender, MouseEventArgs e)
		{
			var source = (Label)sender;
			var range = (Range)source.DataContext;
			if (Mouse.Captured != source)
				return;

			var grid = GetAncestor<WorksheetGrid>(source);
			grid = grid.GetHitGrid(e.GetPosition);
			var position = e.GetPosition(grid);
			if (position.X < 0)
				position.X -= Math.Pow(position.X, 2) / 10;
			if (position.Y < 0)
				position.Y -= Math.Pow(position.Y, 2) / 10;
			if (position.X > grid.ActualWidth)
				position.X += Math.Pow(grid.ActualWidth - position.X, 2) / 10;
			if (position.Y > grid.ActualHeight)
				position.Y += Math.Pow(grid.ActualHeight - position.Y, 2) / 10;

			var pane = SpreadsheetElement.GetWorksheetPane(grid);
			var hit = pane.GetCellClosestAddressAt(position);

			var autoFill = SpreadsheetElement.GetAutoFillFor(sender);
			var down = hit.Row - autoFill.Source.Address.BottomRight.Row - 1;
			var up = autoFill.Source.Address.TopLeft.Row - hit.Row;
			var right = hit.Column - autoFill.Source.Address.BottomRight.Column - 1;
			var left = autoFill.Source.Address.TopLeft.Column - hit.Column;

			var c = Math.Max(right, Math.Max(left, Math.Max(down, up)));
			
			pane.EnsureVisible(hit);

			if (!(c > 0))
			{
				autoFill.IsEnabled = false;
			}
			else if (c == right)
			{
				autoFill.SetTarget(NavigationDirection.Right, right);
			}
			else if (c == left)
			{
				autoFill.SetTarget(NavigationDirection.Left, left);
			}
			else if (c == down)
			{
				autoFill.SetTarget(NavigationDirection.Down, down);
			}
			else if (c == up)
			{
				autoFill.SetTarget(NavigationDirection.Up, up);
			}
		}

		private void OnFillHandleKey(object sender, KeyEventArgs keyEventArgs)
		{
			Mouse.UpdateCursor();
		}

		private void OnFillLoaded(object sender, MouseEventArgs mouseEventArgs)
		{
			var source = (FrameworkElement)sender;
			var dispatcherTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.ApplicationIdle, source.Dispatcher)
			{
				Interval = TimeSpan.FromMilliseconds(200)
			};
			dispatcherTimer.Tick += (s, e) => Mouse.UpdateCursor();
			source.Tag = dispatcherTimer;
			dispatcherTimer.Start();
		}

		private void OnFillUnloaded(object sender, MouseEventArgs mouseEventArgs)
		{
			var dtimer = (System.Windows.Threading.DispatcherTimer)((FrameworkElement)sender).Tag;
			dtimer.Stop();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this._contentLoaded)
			{
				return;
			}
			this._contentLoaded = true;
			var resourceLocater = new Uri("/AlroRia.Spreadsheet.UI;component/resources/rangeresources.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocater);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			this._contentLoaded = true;
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					((Grid)target).MouseDown += selectionMouseDown;
					((Grid)target).MouseMove += selectionMouseMove;
					((Grid)target).MouseUp += selectionMouseUp;
					return;
				case 2:
					((Label)target).MouseMove += OnFillHandleMouseMove;
					((Label)target).MouseDown += OnFillHandleMouseDown;
					((Label)target).MouseUp += OnFillHandleMouseUp;
					((Label)target).MouseDoubleClick += OnFillHandleMouseDoubleClick;
					((Label)target).QueryCursor += OnFillHandleQueryCursor;
					((Label)target).PreviewKeyUp += OnFillHandleKey;
					((Label)target).PreviewKeyDown += OnFillHandleKey;
					((Label)target).MouseEnter += OnFillLoaded;
					((Label)target).MouseLeave += OnFillUnloaded;
					return;
				default:
					return;
			}
		}

		private bool _contentLoaded;
	}
}
