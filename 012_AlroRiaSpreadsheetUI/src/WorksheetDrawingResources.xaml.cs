/*
 * Manages the selection handles of drawing objects placed on a worksheet, where each object is
 * shown by a ContentPresenter whose content is an Anchor. When an object gains focus or is
 * right-clicked, the handlers find the adorner layer above the presenter's parent and check sheet
 * protection. They then add resize, resize-and-rotate or move adorners, and the drag events of
 * those adorners are forwarded to the Anchor. Any adorner already on the element means it is
 * selected, so the adding handlers stop early in that case. Losing focus removes the adorners and
 * clears the selected anchor, and key presses delete the anchor or return focus to the focus root.
 */
using AlroRia.Chart;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;
using AlroRia.Spreadsheet.UI.Internals;
using AlroRia.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
	public partial class WorksheetDrawingResources : ResourceDictionary
	{
		public WorksheetDrawingResources()
		{
			// Loads the XAML half of this partial class, which holds the resources these handlers
			// serve.
			this.InitializeComponent();
		}

		private void OnResizablePreviewRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			//Prevent mouse event from closing the selection border if the sheet is protected and the anchor is not editable
			FrameworkElement elementThatGotFocus = (FrameworkElement)sender;

			AdornerLayer layer = GetAdornerLayer(sender);
			// Any adorner already on the element means its handles are showing, so a second set is
			// not stacked on top.
			Adorner[] adorners = layer.GetAdorners(elementThatGotFocus);

			if (adorners != null && adorners.Length > 0)
				return;

			Worksheet worksheet = SpreadsheetElement.GetWorksheet(elementThatGotFocus);

			ContentPresenter cp = sender as ContentPresenter;
			object content = null;
			Anchor anchor = null;

			if (cp != null)
			{
				// Assumes the presenter's content is an Anchor, so the cast fails for any other
				// content.
				anchor = (Anchor)cp.Content;

				content = anchor.Content;

				// GraphicFrame content gets no handles from a right-click.
				if (content is GraphicFrame)
				{
					return;
				}
			}


			// A sheet that forbids object editing blocks the handles only for anchors that lock
			// with the sheet, and an anchor without ClientData counts as locked. For example, on a
			// protected sheet with ClientData null this returns.
			if (!WorksheetHelper.IsAllowed(p => p.Objects).Invoke(worksheet)
				&& anchor != null
				&& (anchor.ClientData == null || anchor.ClientData.LocksWithSheet))
				return;


			if (content is XamlElement)
			{
				ResizeAndRotateAdorner resizeAdorner = new ResizeAndRotateAdorner(elementThatGotFocus);
				// Content can only be a XamlElement at this point, so this always sets AllowRotate
				// to false.
				resizeAdorner.AllowRotate = !(content is XamlElement);
				Anchor anch = cp.Content as Anchor;

				SetupResizeAndRotateEvents(resizeAdorner, elementThatGotFocus, anch);
				layer.Add(resizeAdorner);

			}
		}
		/// <summary>
		/// Event that gets triggered when a resizable object in a worksheet is focused.
		/// This adds and starts the resizing tools on this element.
		/// </summary>
		/// <param name="sender"></param>
		private void OnResizableGotFocus(object sender, RoutedEventArgs args)
		{
			FrameworkElement elementThatGotFocus = (FrameworkElement)sender;
			AdornerLayer layer = GetAdornerLayer(sender);
			Adorner[] adorners = layer.GetAdorners(elementThatGotFocus);

			if (adorners != null && adorners.Length > 0)
				return;
				
			Worksheet worksheet = SpreadsheetElement.GetWorksheet(elementThatGotFocus);

			ContentPresenter presenter = sender as ContentPresenter;
			
			object content = null;
			Anchor anchor = presenter.Content as Anchor;

			if (presenter != null)
			{
				anchor = presenter.Content as Anchor;
				content = anchor.Content;
			}

			if (!WorksheetHelper.IsAllowed(p => p.Objects).Invoke(worksheet)
				&& anchor != null
				&& (anchor.ClientData == null || anchor.ClientData.LocksWithSheet))
				return;

			if (presenter != null)
			{
				// A GraphicFrame, or a one-cell XamlElement, gets plain resize handles and becomes
				// the selected anchor of the enclosing ItemsControl. The return keeps it from also
				// receiving rotate handles.
				if (content is GraphicFrame || (content is XamlElement && ((XamlElement)content).FrameType == global::AlroRia.Graphics.AnchorFrameType.OneCell))
				{
					ResizeAdorner resizeAdorner = new ResizeAdorner(elementThatGotFocus);
					layer.Add(resizeAdorner);
					SetupResizeEvents(resizeAdorner, elementThatGotFocus, anchor);
					ItemsControl children = AlroRia.UI.WindowServices.GetAncestor<ItemsControl>(sender);

					SpreadsheetElement.SetSelectedAnchor(children, anchor);
					return;
				}
			}

			// A XamlElement with no frame type gets no handles at all.
			if (content is XamlElement && ((XamlElement)content).FrameType == global::AlroRia.Graphics.AnchorFrameType.None)
				return;

			ResizeAndRotateAdorner resizeAndRotateAdorner = new ResizeAndRotateAdorner(elementThatGotFocus);
			// Rotation is allowed for content that is not a XamlElement, or for a XamlElement with
			// an Absolute frame. A XamlElement with any other frame type that reaches this line
			// can be resized but not rotated.
			resizeAndRotateAdorner.AllowRotate = !(content is XamlElement) || ((XamlElement)content).FrameType == global::AlroRia.Graphics.AnchorFrameType.Absolute;
			Anchor anch = presenter.Content as Anchor;

			SetupResizeAndRotateEvents(resizeAndRotateAdorner, elementThatGotFocus, anch);

			// Pictures also get a move adorner bound to the presenter's data, and the resize
			// adorner is given the picture's desired width and height.
			if (content is Picture)
			{
				MoveAdorner moveAdorner = new MoveAdorner(elementThatGotFocus);
				moveAdorner.DataContext = presenter.DataContext;
				layer.Add(moveAdorner);
				Picture img = (Picture)content;
				resizeAndRotateAdorner.ProportionSize = new Size(img.DesiredWidth, img.DesiredHeight);
			}

			layer.Add(resizeAndRotateAdorner);
		}

		private static void SetupResizeEvents(ResizeAdorner e, DependencyObject adornedElement, Anchor anchor)
		{
			// Protection is checked again on every drag step. When it fails, the event is left
			// unhandled and the anchor does not move.
			e.DragDelta += delegate ( object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs args )
			{
				Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);

				if (!WorksheetHelper.ProtectionFunction(sh => sh.Objects).Invoke(worksheet))
					return;
		
				// Moves the anchor by the drag offsets of this step.
				anchor.Drag(args.HorizontalChange, args.VerticalChange);
				args.Handled = true;
			};

			e.DragSideDelta += (object sender, DragSideDeltaEventArgs args) =>
			{
				Worksheet worksheet = SpreadsheetElement.GetWorksheet(sender);

				if (!WorksheetHelper.ProtectionFunction(sh => sh.Objects).Invoke(worksheet))
					return;

				// Resizes the anchor from the dragged side. The parent panel and the adorner are
				// then invalidated so that layout picks up the new bounds at once.
				anchor.DragSide(args.Amount, args.DragSide);
				args.Handled = true;
				UIElement parentElement = (UIElement)VisualTreeHelper.GetParent(adornedElement);
				parentElement.InvalidateMeasure();
				parentElement.InvalidateArrange();
				e.InvalidateMeasure();
				e.InvalidateArrange();
			};
		}

		private static void SetupResizeAndRotateEvents(ResizeAndRotateAdorner e, DependencyObject adornedElement, Anchor anchor)
		{
			// Unlike SetupResizeEvents, this handler makes no protection check; the callers check
			// protection before creating the adorner.
			e.DragSideDelta += delegate(object sender, DragSideDeltaEventArgs args)
			{
				anchor.DragSide(args.Amount, args.DragSide);
				args.Handled = true;
				UIElement parentElement = (UIElement)VisualTreeHelper.GetParent(adornedElement);
				parentElement.InvalidateMeasure();
				parentElement.InvalidateArrange();
				e.InvalidateMeasure();
				e.InvalidateArrange();
			};
		}

		/// <summary>
		/// Sets focus to the object and marks the mouse event as handled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="mouseButtonEventArgs"></param>
		private void OnObjectMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			FrameworkElement fe = (FrameworkElement)sender;
			fe.Focus();
			// Marking the event handled stops the press from reaching the elements beneath the
			// object.
			mouseButtonEventArgs.Handled = true;
		}

		private static AdornerLayer GetAdornerLayer(object sender)
		{
			DependencyObject fe = (FrameworkElement)sender;
			// The layer is looked up from the visual parent, not from the element itself. The
			// method returns null when the element has no parent.
			Visual parentElement = (Visual)VisualTreeHelper.GetParent(fe);
			if (parentElement == null)
				return null;
			return AdornerLayer.GetAdornerLayer(parentElement);
		}

		/// <summary>
		/// Determines whether an object is deleted by a key press.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnObjectKeyDown(object sender, KeyEventArgs args)
		{
			switch (args.Key)
			{
				case Key.Delete:
					
					FrameworkElement fe = (FrameworkElement)sender;
					// The focus root is taken before the anchor is removed, while the element can
					// still reach it.
					IInputElement inputElement = FocusElement.GetFocusRoot(fe);
					
					ContentPresenter contentPresenter = (ContentPresenter)sender;
					Anchor anchor = (Anchor)contentPresenter.Content;
					// Uses the same lock rule as the focus handlers, but reads the worksheet from
					// the anchor.
					if (!WorksheetHelper.IsAllowed(p => p.Objects).Invoke(anchor.Worksheet)
						&& (anchor.ClientData == null || anchor.ClientData.LocksWithSheet))
						break;
					// A deleted chart is no longer the selected one.
					SpreadsheetElement.SetSelectedAnchor(AlroRia.UI.WindowServices.GetAncestor<ItemsControl>(sender), null);
					// Removing the anchor from its worksheet's collection is the deletion itself.
					anchor.Worksheet.Anchors.Remove(anchor);

					if (inputElement != null)
						inputElement.Focus();

					args.Handled = true;
					break;

				case Key.Escape:
					// Escape only moves focus back to the focus root; the anchor stays.
					fe = (FrameworkElement)sender;
					inputElement = FocusElement.GetFocusRoot(fe);

					if (inputElement != null)
						inputElement.Focus();

					args.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Event that gets triggered when a selected object in a worksheet loses focus.
		/// This removes the resizing tools from this element.
		/// </summary>
		/// <param name="sender"></param>
		private void OnResizableLostFocus(object sender, RoutedEventArgs args)
		{
			FrameworkElement elementThatGotFocus = (FrameworkElement)sender;
			AdornerLayer layer = GetAdornerLayer(sender);

			// Focus moving inside the drawing (from a chart's area to its axis or series) leaves it
			// selected, with its handles, so that the Design tab stays.
			var focused = FocusManager.GetFocusedElement(FocusManager.GetFocusScope(elementThatGotFocus)) as Visual;
			if (focused != null && elementThatGotFocus.IsAncestorOf(focused))
				return;

			if (layer == null)
				return;

			// A chart is the selected anchor while it holds the sheet's focus.
			SpreadsheetElement.SetSelectedAnchor(AlroRia.UI.WindowServices.GetAncestor<ItemsControl>(sender), null);

			// Removes every adorner on the element, including a picture's move adorner.
			Adorner[] sa = layer.GetAdorners(elementThatGotFocus);

			if (sa == null)
				return;

			foreach (Adorner adorner in sa)
			{
				layer.Remove(adorner);
			}
		}
	}
}
