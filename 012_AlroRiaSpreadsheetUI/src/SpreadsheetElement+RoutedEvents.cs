using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.Spreadsheet.UI.Internals.Resources;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI
{
	#region.Declared Delegates.
	/// <summary>
	/// Handlers get the requested range and active cell, and either one may be null.
	/// </summary>
	public delegate void RangeChangedEventHandler(object sender, RangeChangedEventArgs args);
	public delegate void MouseContainerEventHandler(object sender, MouseContainerEventArgs args);
	#endregion
	#region.Routed Event Args."
#if false // stands twice: RangeChangedEventArgs.cs is the copy built
	/// <summary>
	/// Range and ActiveCell are public fields. They hold what the raiser passed in, not the
	/// worksheet's resulting values.
	/// </summary>
	public class RangeChangedEventArgs : RoutedEventArgs
	{
		public RangeChangedEventArgs
		(
			RoutedEvent routedEvent,
			Range range,
			Cell activeCell
		)
			: base(routedEvent)
		{
			this.Range = range;
			this.ActiveCell = activeCell;
		}
		public Range Range = null;
		public Cell ActiveCell = null;
	}


#endif
	#endregion
	/// <summary>
	/// Holds the attached properties and routed events that spreadsheet views share. Most
	/// properties inherit, so a value set on an editor root reaches every view below it.
	/// </summary>
	public class SpreadsheetElement : FrameworkElement
	{
		#region .Committing Text.
		/// <summary>
		/// Tunnel routing sends the event from the root down to each text box, so ancestors see it
		/// before the box does.
		/// </summary>
		public static readonly RoutedEvent CommittingTextEvent = EventManager.RegisterRoutedEvent("CommittingText", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(FrameworkElement));
		public event RoutedEventHandler CommittingText
		{
			add { this.AddHandler(SpreadsheetElement.CommittingTextEvent, value); }
			remove { this.RemoveHandler(SpreadsheetElement.CommittingTextEvent, value); }
		}
		/// <summary>
		/// Raises CommittingText on every CellTextBox in target's visual subtree so each can push
		/// its pending text through. Nothing is raised when the subtree holds no text box.
		/// </summary>
		public static void CommitText(FrameworkElement target)
		{
			RoutedEventArgs args = new RoutedEventArgs(SpreadsheetElement.CommittingTextEvent);
			IEnumerable<CellTextBox> edits = WindowServices.GetDescendants((System.Windows.Media.Visual)target).OfType<CellTextBox>();
			foreach (FrameworkElement element in edits)
				element.RaiseEvent(args);
		}
		#endregion
		#region Sheet Protection Violation.
		public static readonly RoutedEvent SheetProtectionViolationEvent = EventManager.RegisterRoutedEvent("SheetProtectionViolation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(FrameworkElement));
		/// <summary>
		/// Bubbles a violation event up from source, and a handler that marks it handled stops the
		/// message box. The default protected-sheet message shows when source is null or no handler
		/// takes the event.
		/// </summary>
		public static void OnProtectionViolation(UIElement source)
		{
			if (source != null)
			{
				RoutedEventArgs args = new RoutedEventArgs(SheetProtectionViolationEvent, source);
				source.RaiseEvent(args);
				if (args.Handled)
					return;
			}
			System.Windows.MessageBox.Show(UIStringTable.Protected);
		}
		public event RoutedEventHandler SheetProtectionViolation
		{
			add { this.AddHandler(SheetProtectionViolationEvent, value); }
			remove { this.RemoveHandler(SheetProtectionViolationEvent, value); }
		}
		#endregion
		#region.Internal Selection Changed.
		/// <summary>
		/// This is a flag kept on each element, false by default and not inherited.
		/// </summary>
		public static readonly DependencyProperty WasLoadedProperty = DependencyProperty.RegisterAttached("WasLoaded", typeof(bool), typeof(SpreadsheetElement), new UIPropertyMetadata(false));
		public static bool GetWasLoaded(DependencyObject obj)
		{
			return (bool)(obj.GetValue(WasLoadedProperty));
		}
		public static void SetWasLoaded(DependencyObject obj, bool value)
		{
			obj.SetValue(WasLoadedProperty, value);

		}
		/// <summary>
		/// Because the value inherits, a working selection set on the editor root takes the place
		/// of the worksheet's own selection for every descendant until it is set back to null.
		/// </summary>
		public static readonly DependencyProperty WorkingSelectionAndActiveCellProperty = DependencyProperty.RegisterAttached("WorkingSelectionAndActiveCell", typeof(SelectionAndActiveCell), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static SelectionAndActiveCell GetWorkingSelectionAndActiveCell(DependencyObject obj)
		{
			return (SelectionAndActiveCell)(obj.GetValue(WorkingSelectionAndActiveCellProperty));
		}
		/// <summary>
		/// Prefers the working selection and falls back to the worksheet's Selection. sender must
		/// be a DependencyObject, or the cast throws.
		/// </summary>
		public static Range GetWorkingSelection(object sender)
		{
			SelectionAndActiveCell dummy = SpreadsheetElement.GetWorkingSelectionAndActiveCell((DependencyObject)sender);
			if(dummy != null)
				return dummy.Range;
			else
			{
				Worksheet worksheet = WorksheetHelper.GetWorksheet(sender);
				return worksheet.Selection;
			}
		}
		public static Cell GetWorkingActiveCell(object sender)
		{
			SelectionAndActiveCell dummy = SpreadsheetElement.GetWorkingSelectionAndActiveCell((DependencyObject)sender);
			if (dummy != null)
				return dummy.Cell;
			else
			{
				Worksheet worksheet = WorksheetHelper.GetWorksheet(sender);
				return worksheet.ActiveCell;
			}
		}
		/// <summary>
		/// Returns null when no active cell is found, otherwise that cell's address.
		/// </summary>
		public static CellAddress? GetWorksheetActiveCellAddress(object sender)
		{
			Cell cell = GetWorkingActiveCell(sender);
			if (cell != null)
				return cell.Address;
			else
				return null;
		}
		public static void SetWorkingSelectionAndActiveCell(DependencyObject obj, SelectionAndActiveCell value)
		{
			obj.SetValue(WorkingSelectionAndActiveCellProperty, value);
		}
		#endregion
		#region .Selection Changed.
		/// <summary>
		/// The preview tunnels from the root before anything changes. SelectionChanged bubbles up
		/// from the raising element only after the worksheet is updated (see
		/// SetCurrentRangeForRoot).
		/// </summary>
		public static readonly RoutedEvent PreviewSelectionChangingEvent = EventManager.RegisterRoutedEvent("PreviewSelectionChanging", RoutingStrategy.Tunnel, typeof(RangeChangedEventHandler), typeof(SpreadsheetElement));
		public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RangeChangedEventHandler), typeof(SpreadsheetElement));
		[Category("Behavior")]
		public event RangeChangedEventHandler SelectionChanged
		{
			add { this.AddHandler(SpreadsheetElement.SelectionChangedEvent, value); }
			remove { this.RemoveHandler(SpreadsheetElement.SelectionChangedEvent, value); }
		}
		[Category("Behavior")]
		public event RangeChangedEventHandler PreviewSelectionChanging
		{
			add { this.AddHandler(SpreadsheetElement.PreviewSelectionChangingEvent, value); }
			remove { this.RemoveHandler(SpreadsheetElement.PreviewSelectionChangingEvent, value); }
		}
		#endregion
		#region Cell Editor Template Selector.
		public static readonly DependencyProperty CellEditorTemplateSelectorProperty = DependencyProperty.RegisterAttached("CellEditorTemplateSelector", typeof(System.Windows.Controls.DataTemplateSelector), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static System.Windows.Controls.DataTemplateSelector GetCellEditorTemplateSelector(DependencyObject obj)
		{
			return (System.Windows.Controls.DataTemplateSelector)(obj.GetValue(CellEditorTemplateSelectorProperty));
		}
		public static void SetCellEditorTemplateSelector(DependencyObject obj, System.Windows.Controls.DataTemplateSelector value)
		{
			obj.SetValue(CellEditorTemplateSelectorProperty, value);
		}
		#endregion
		#region Worksheet View Model.
		public static readonly DependencyProperty WorksheetViewModelProperty = DependencyProperty.RegisterAttached("WorksheetViewModel", typeof(WorksheetViewModel), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static WorksheetViewModel GetWorksheetViewModel(DependencyObject obj)
		{
			return (WorksheetViewModel)(obj.GetValue(WorksheetViewModelProperty));
		}
		public static void SetWorksheetViewModel(DependencyObject obj, WorksheetViewModel value)
		{
			obj.SetValue(WorksheetViewModelProperty, value);
		}
		#endregion 
		#region Selected Anchor.
		public static readonly DependencyProperty SelectedAnchorProperty = DependencyProperty.RegisterAttached("SelectedAnchor", typeof(AlroRia.Spreadsheet.Drawing.Anchor), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static AlroRia.Spreadsheet.Drawing.Anchor GetSelectedAnchor(DependencyObject obj)
		{
			return (AlroRia.Spreadsheet.Drawing.Anchor)(obj.GetValue(SelectedAnchorProperty));
		}
		public static void  SetSelectedAnchor(DependencyObject obj, AlroRia.Spreadsheet.Drawing.Anchor value)
		{
			obj.SetValue(SelectedAnchorProperty, value);
		}
		#endregion
		#region.Color Mode.
		/// <summary>
		/// AffectsRender makes elements redraw when the mode changes. Inherits lets one setting
		/// cover a whole subtree.
		/// </summary>
		public static readonly DependencyProperty ColorModeProperty = DependencyProperty.RegisterAttached("ColorMode", typeof(ColorMode), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(default(ColorMode),FrameworkPropertyMetadataOptions.Inherits|FrameworkPropertyMetadataOptions.AffectsRender));
		public static ColorMode GetColorMode(DependencyObject obj)
		{
			return (ColorMode)(obj.GetValue(ColorModeProperty));
		}
		public static void SetColorMode(DependencyObject obj, ColorMode value)
		{
			obj.SetValue(ColorModeProperty, value);
		}
		#endregion
		#region Formula.
		/// <summary>
		/// Direct routing means only handlers on the element whose Formula changed get the event.
		/// </summary>
		public static readonly RoutedEvent FormulaChangedEvent = EventManager.RegisterRoutedEvent("FormulaChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(SpreadsheetElement));

		[Category("Behavior")]
		public event RoutedEventHandler FormulaChanged
		{
			add { this.AddHandler(SpreadsheetElement.FormulaChangedEvent, value); }
			remove { this.RemoveHandler(SpreadsheetElement.FormulaChangedEvent, value); }
		}
		/// <summary>
		/// This property is not inherited, so each element raises FormulaChanged only for its own
		/// value.
		/// </summary>
		public static readonly DependencyProperty FormulaProperty = DependencyProperty.RegisterAttached("Formula", typeof(AlroRia.Spreadsheet.UI.Internals.Formula), typeof(SpreadsheetElement), new UIPropertyMetadata(null, new PropertyChangedCallback(OnFormulaChanged)));



		public static Internals.Formula GetFormula(DependencyObject obj)
		{
			return (Internals.Formula)(obj.GetValue(FormulaProperty));
		}
		public static void SetFormula(DependencyObject obj, Internals.Formula value)
		{
			obj.SetValue(FormulaProperty, value);
		}

		/// <summary>
		/// Only a UIElement can raise a routed event, so a change on any other owner is ignored.
		/// </summary>
		private static void OnFormulaChanged(DependencyObject owner, DependencyPropertyChangedEventArgs args)
		{
			UIElement uielement = owner as UIElement;
			if (uielement == null)
				return;
			uielement.RaiseEvent(new RoutedEventArgs(SpreadsheetElement.FormulaChangedEvent, uielement));
		}


		#endregion
		#region Worksheet Changed..
		public static readonly RoutedEvent WorksheetChangedEvent = EventManager.RegisterRoutedEvent("WorksheetChanged", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(SpreadsheetElement));

		[Category("Behavior")]
		public event RoutedEventHandler WorksheetChanged
		{
			add { this.AddHandler(SpreadsheetElement.WorksheetChangedEvent, value); }
			remove { this.RemoveHandler(SpreadsheetElement.WorksheetChangedEvent, value); }
		}
		#endregion
		#region New Stuff.
		/// <summary>
		/// The operation and the document list inherit, so a value set on a container is seen by
		/// every view below it.
		/// </summary>
		public static readonly DependencyProperty OperationProperty = DependencyProperty.RegisterAttached("Operation", typeof(BackgroundOperation), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		#region.Operation.
		public static BackgroundOperation GetOperation(DependencyObject obj)
		{
			return (BackgroundOperation)(obj.GetValue(OperationProperty));
		}
		public static void SetOperation(DependencyObject obj, BackgroundOperation value)
		{
			obj.SetValue(OperationProperty, value);
		}

		#endregion
		#region .Documents.
		public static readonly DependencyProperty DocumentsProperty = DependencyProperty.RegisterAttached("Documents", typeof(System.Collections.ObjectModel.ObservableCollection<DocumentContainer>), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static System.Collections.ObjectModel.ObservableCollection<DocumentContainer> GetDocuments(DependencyObject obj)
		{
			return (System.Collections.ObjectModel.ObservableCollection<DocumentContainer>)(obj.GetValue(DocumentsProperty));
		}
		public static void SetDocuments(DependencyObject obj, System.Collections.ObjectModel.ObservableCollection<DocumentContainer> value)
		{
			obj.SetValue(DocumentsProperty, value);
		}

		#endregion 
		#endregion

		#region.Block Navigation.
		/// <summary>
		/// Not inherited, and None by default.
		/// </summary>
		public static readonly DependencyProperty BlockNavigationProperty = DependencyProperty.RegisterAttached("BlockNavigation", typeof(BlockNavigationMode), typeof(SpreadsheetElement), new UIPropertyMetadata(BlockNavigationMode.None)); 
		
		public static BlockNavigationMode GetBlockNavigation(DependencyObject obj)
		{
			return (BlockNavigationMode)(obj.GetValue(BlockNavigationProperty));
		}
		public static void SetBlockNavigation(DependencyObject obj, BlockNavigationMode value)
		{
			obj.SetValue(BlockNavigationProperty, value);

		}
		#endregion 
		#region .Drop Target.
		public static readonly DependencyProperty DropTargetProperty = DependencyProperty.RegisterAttached("DropTarget", typeof(Range), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static Range GetDropTarget(DependencyObject obj)
		{
			return (Range)(obj.GetValue(DropTargetProperty));
		}
		public static void SetDropTarget(DependencyObject obj, Range value)
		{
			obj.SetValue(DropTargetProperty, value);
		}

		#endregion 
		#region .Highlight.
		public static readonly DependencyProperty HighlightProperty = DependencyProperty.RegisterAttached("Highlight", typeof(Range), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static Range GetHighlight(DependencyObject obj)
		{
			return (Range)(obj.GetValue(HighlightProperty));
		}
		public static void SetHighlight(DependencyObject obj, Range value)
		{
			obj.SetValue(HighlightProperty, value);
		}
		#endregion 
		#region .Workbook
		public static readonly DependencyProperty WorkbookProperty = DependencyProperty.RegisterAttached("Workbook", typeof(Workbook), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnWorkbookChanged)));
		public static Workbook GetWorkbook(DependencyObject obj)
		{
			return (Workbook)(obj.GetValue(WorkbookProperty));
		}
		public static void SetWorkbook(DependencyObject obj, Workbook value)
		{
			obj.SetValue(WorkbookProperty, value);
		}
		/// <summary>
		/// Runs only when one non-null workbook replaces another. Setting or clearing from null
		/// does nothing. The callback fires on every inheriting descendant, but only the editor
		/// root clears its edited cell, so an edit begun on the old workbook is dropped once.
		/// </summary>
		private static void OnWorkbookChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue == e.OldValue)
				return;
			if (e.NewValue == null)
				return;
			if (e.OldValue == null)
				return;
			DependencyObject editRoot = EditionElement.GetEditorRoot(d);
			if (editRoot == d)
				EditionElement.SetEditedCell(d, null);
		}


		#endregion
		#region .Worksheet.
		/// <summary>
		/// A change raises WorksheetChanged directly on each UIElement whose inherited value
		/// changes.
		/// </summary>
		public static readonly DependencyProperty WorksheetProperty = DependencyProperty.RegisterAttached("Worksheet", typeof(Worksheet), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, new PropertyChangedCallback(OnWorksheetChanged)));
		public static Worksheet GetWorksheet(object obj)
		{
			DependencyObject depObj = obj as DependencyObject; //Needed for some cases if user supplies string in design mode
			if (depObj == null)
				return null;
			return (Worksheet)(depObj.GetValue(WorksheetProperty));
		}
		/// <summary>
		/// Returns null when obj is not a DependencyObject or has no worksheet.
		/// </summary>
		public static Range GetSelection(object obj)
		{
			Worksheet worksheet = GetWorksheet(obj);
			if (worksheet == null)
				return null;
			return worksheet.Selection;
		}
		public static void SetWorksheet(DependencyObject obj, Worksheet value)
		{
			obj.SetValue(WorksheetProperty, value);

		}

		private static void OnWorksheetChanged(DependencyObject owner, DependencyPropertyChangedEventArgs args)
		{
			UIElement uielement = owner as UIElement;
			if (uielement == null)
				return;
			uielement.RaiseEvent(new RoutedEventArgs(SpreadsheetElement.WorksheetChangedEvent, uielement));
		}


		#endregion
		#region .Worksheet Fragment.
		public static readonly DependencyProperty WorksheetFragmentProperty = DependencyProperty.RegisterAttached("WorksheetFragment", typeof(IWorksheetFragment), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static IWorksheetFragment GetWorksheetFragment(DependencyObject obj)
		{
			return (IWorksheetFragment)(obj.GetValue(WorksheetFragmentProperty));
		}
		public static void SetWorksheetFragment(DependencyObject obj, IWorksheetFragment value)
		{
			obj.SetValue(WorksheetFragmentProperty, value);

		}

		#endregion
		#region .Worksheet Pane.
		public static readonly DependencyProperty WorksheetPaneProperty = DependencyProperty.RegisterAttached("WorksheetPane", typeof(WorksheetPane), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		public static WorksheetPane GetWorksheetPane(DependencyObject obj)
		{
			return (WorksheetPane)(obj.GetValue(WorksheetPaneProperty));
		}
		public static void SetWorksheetPane(DependencyObject obj, WorksheetPane value)
		{
			obj.SetValue(WorksheetPaneProperty, value);
		}

		#endregion
		#region .Highlight For.
		/// <summary>
		/// Stored on the editor root so that, through inheritance, every view under it shows the
		/// same highlight. The drop target and auto fill helpers below work the same way.
		/// </summary>
		public static void SetHighlightFor(object sender, Range value)
		{
			DependencyObject editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
			SpreadsheetElement.SetHighlight(editorRoot, value);
		}
		#endregion
		#region .Forget Highlight for.
		/// <summary>
		/// Clears the highlight and the clipboard monitor state together, both at the editor root.
		/// </summary>
		public static void ForgetHightlightForAndClipboardMonitor(object sender)
		{
			DependencyObject editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
			SpreadsheetElement.SetHighlight(editorRoot, null);
			ClipboardMonitor.ClearMonitor(editorRoot);
		}
		#endregion
		#region .Drop Target For.
		public static void SetDropTargetFor(object sender, Range value)
		{
			SpreadsheetElement.SetDropTarget(EditionElement.GetEditorRoot((DependencyObject)sender), value);
		}
		#endregion
		#region .Auto Fill.
		public static readonly DependencyProperty AutoFillProperty = DependencyProperty.RegisterAttached("AutoFill", typeof(AutoFill), typeof(SpreadsheetElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));



		public static AutoFill GetAutoFill(DependencyObject obj)
		{
			return (AutoFill)(obj.GetValue(AutoFillProperty));
		}
		public static void SetAutoFill(DependencyObject obj, AutoFill value)
		{
			obj.SetValue(AutoFillProperty, value);
		}

		#endregion
		#region .Auto Fill For.
		/// <summary>
		/// Reads from the editor root, which is where SetAutoFillFor stores the value.
		/// </summary>
		public static AutoFill GetAutoFillFor(object sender)
		{
			DependencyObject editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
			return SpreadsheetElement.GetAutoFill(editorRoot);
		}
		public static void SetAutoFillFor(object sender, AutoFill value)
		{
			DependencyObject editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
			SpreadsheetElement.SetAutoFill(editorRoot, value);
		}
		#endregion
		#region.SetCurrent Ranger For Root
		/// <summary>
		/// The request is silently ignored when the active cell lies outside the range. If either
		/// argument is null, no containment check is made.
		/// </summary>
		public static void SetCurrentRangeForRoot(object sender, Range range, Cell activeCell)
		{
			bool containsActiveCell = (range != null && activeCell != null) ? range.Contains(activeCell) : true;
			if (containsActiveCell == false)
				return;
			Worksheet worksheet = WorksheetHelper.GetWorksheet(sender);
			DependencyObject editorRoot = EditionElement.GetEditorRoot((DependencyObject)sender);
			
			// The preview tunnels from the root down to sender, so any ancestor can veto the
			// change.
			RangeChangedEventArgs args = new RangeChangedEventArgs(SpreadsheetElement.PreviewSelectionChangingEvent, range, activeCell);
			FrameworkElement element = (FrameworkElement)sender;
			element.RaiseEvent(args);

			// On a veto the worksheet is left untouched and SelectionChanged is not raised. The
			// request is kept as the working selection on the editor root instead.
			if (args.Handled)
			{ 
				SetWorkingSelectionAndActiveCell(editorRoot, new SelectionAndActiveCell(range,activeCell)); 
			}
			else
			{
				// If there is a range but no active cell, the worksheet keeps its current active
				// cell. If there is no range, the selection shrinks to the active cell alone.
				if (range != null)
				{
					worksheet.Selection = range;
					if (activeCell != null)
						worksheet.ActiveCell = activeCell;
				}
				else
				{
					worksheet.Selection = activeCell.ToRange();
					worksheet.ActiveCell = activeCell;
				}

				// Raised only after the worksheet has been updated. It carries the arguments as
				// passed, which may be null.
				args = new RangeChangedEventArgs(SpreadsheetElement.SelectionChangedEvent, range, activeCell);
				element.RaiseEvent(args);
			}
		}
		#endregion
		#region Event Registation for Selection changed
		/// <summary>
		/// These static helpers attach the selection events to any UIElement, not only a
		/// SpreadsheetElement.
		/// </summary>
		public static void AddSelectionChanged(System.Windows.UIElement uiElement, RangeChangedEventHandler  handler)
		{
			uiElement.AddHandler(SpreadsheetElement.SelectionChangedEvent, handler);
		}
		public static void RemoveSelectionChanged(System.Windows.UIElement uiElement,RangeChangedEventHandler handler)
		{
			uiElement.RemoveHandler(SpreadsheetElement.SelectionChangedEvent, handler);
		}
		public static void AddPreviewSelectionChanging(System.Windows.UIElement uiElement, RangeChangedEventHandler handler)
		{
			uiElement.AddHandler(SpreadsheetElement.PreviewSelectionChangingEvent, handler);
		}
		public static void RemovePreviewSelectionChanging(System.Windows.UIElement uiElement,RangeChangedEventHandler handler)
		{
			uiElement.RemoveHandler(SpreadsheetElement.PreviewSelectionChangingEvent, handler);
		}
		#endregion
	}
}
