/*
 * Draws resize handles over a worksheet element, using an adorner that hosts one templated
 * ContentControl whose data context follows the adorned element's content. Thumb drags from that
 * template bubble up to HandleDragDelta. It turns each drag into DragSideDelta events tagged with
 * the edge given by the thumb's alignment, or re-raises a plain move for stretch-aligned thumbs,
 * and then remeasures. Measuring prefers WorksheetGrid's item width and height over the rendered
 * size, and arranging places aligned children just outside the adorned bounds.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Data;
using System.Windows.Automation;
using System.Windows.Controls.Primitives;

namespace AlroRia.Spreadsheet.UI
{
	public class ResizeAdorner : Adorner
	{
		// Visual elements normally thumbs.
		VisualCollection visualChildren;

		// This event occurs when a user drags a thumb.
		[Category("Behavior")]
		public event DragDeltaEventHandler DragDelta
		{
			// HandleDragDelta is attached in the constructor and marks thumb drags handled, so
			// handlers added here get the re-raised move from stretch-aligned thumbs rather than
			// the raw thumb drags.
			add { AddHandler(Thumb.DragDeltaEvent, value); }
			remove { RemoveHandler(Thumb.DragDeltaEvent, value); }
		}

		[Category("Behavior")]
		public event DragSideDeltaEventHandler DragSideDelta
		{
			add { AddHandler(DragSideDeltaEvent, value); }
			remove { RemoveHandler(DragSideDeltaEvent, value); }
		}

		/// <summary>
		/// Metodo Constructor
		/// </summary>
		/// <param name="adornedElement">Elemento sobre el cual se dibuja el Adorner.</param>
		public ResizeAdorner(UIElement adornedElement) : base(adornedElement)
		{
			// The merged dictionary must be in place before initialize runs, because the
			// "resizeBorder" template is looked up with FindResource, which throws when the key is
			// not found.
			this.Resources.MergedDictionaries.Add(new ResizeAdornerResources());

			initialize();
		}

		/// <summary>
		/// Establece los thumbs como elementos reutilizables visualmente.
		/// </summary>
		private void initialize()
		{
			visualChildren = new VisualCollection(this);

			var content = new ContentControl();
			content.Template = (ControlTemplate) FindResource("resizeBorder");
			// Sourcing the binding from the adorner itself lets the template bind to the adorned
			// element's Content and follow changes to it.
			Binding binding = new Binding("AdornedElement.Content");
			binding.Source = this;
			content.SetBinding(DataContextProperty, binding);

		
			visualChildren.Add(content);
			
			AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(HandleDragDelta));
		}

		protected override Size MeasureOverride(Size constraint)
		{
			var finalSize = new Size(AdornedElement.RenderSize.Width, AdornedElement.RenderSize.Height);
			Size desiredSize = finalSize;

            // NaN from these lookups means no override, so the rendered size is kept for that
            // axis. For example, an 80 by 20 element with width NaN and height 30 measures as 80
            // by 30.
            double desiredWidth = WorksheetGrid.GetItemWidth(AdornedElement);
            double desiredHeight = WorksheetGrid.GetItemHeight(AdornedElement);

            if (!double.IsNaN(desiredWidth))
                desiredSize = new Size(desiredWidth, desiredSize.Height);

            if (!double.IsNaN(desiredHeight))
                desiredSize = new Size(desiredSize.Width, desiredHeight);

            finalSize = desiredSize;

			int count = VisualChildrenCount;
			for (int i = 0; i < count; i++)
			{
				var element = GetVisualChild(i) as UIElement;
				if (element != null)
					element.Measure(desiredSize);
			}

			return finalSize;
		}

		private void HandleDragDelta(object sender, DragDeltaEventArgs args)
		{		
			var ae = AdornedElement;
			var originalSource = args.OriginalSource as Thumb;
			// Events this handler raises itself have the adorner as original source, not a Thumb,
			// so this check also stops a re-raised move from being processed again.
			if (ae == null || originalSource == null)
				return;

			args.Handled = true;

			switch (originalSource.HorizontalAlignment)
			{
				case HorizontalAlignment.Left:
					RaiseEvent(new DragSideDeltaEventArgs(args.HorizontalChange, args.VerticalChange, Dock.Left));
					break;
				case HorizontalAlignment.Right:
					RaiseEvent(new DragSideDeltaEventArgs(args.HorizontalChange, args.VerticalChange, Dock.Right));
					break;
				case HorizontalAlignment.Stretch:
					RaiseEvent(new DragDeltaEventArgs(args.HorizontalChange, args.VerticalChange));
					break;
			}
			// A corner thumb, for example Left and Top, raises two side events from one drag.
			// Center and stretch vertical alignments add none here.
			switch (originalSource.VerticalAlignment)
			{
				case VerticalAlignment.Top:
					RaiseEvent(new DragSideDeltaEventArgs(args.HorizontalChange, args.VerticalChange, Dock.Top));
					break;
				case VerticalAlignment.Bottom:
					RaiseEvent(new DragSideDeltaEventArgs(args.HorizontalChange, args.VerticalChange, Dock.Bottom));
					break;
			}

			InvalidateMeasure();

		}
		
		/// <param name="finalSize">Tamaño final del adorner derivado del tamaño final del UIElement para el cual se dibuja el adorner.</param>
		/// <returns>Tamaño final</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			double borderX, borderY;
			Size arrangeSize;

			foreach (var item in visualChildren)
			{
				var element = item as FrameworkElement;
				borderX = 0;
				borderY = 0;
				arrangeSize = element.DesiredSize;

				switch (element.HorizontalAlignment)
				{
					case HorizontalAlignment.Left:
						// Left and Top offsets place the child entirely before the adorned bounds,
						// and Right and Bottom start it just past them. With a final width of 100
						// and a child 10 wide, Center gives 45.
						borderX = -element.DesiredSize.Width;
						break;
					case HorizontalAlignment.Center:
						borderX = ((finalSize.Width / 2.0) - (element.DesiredSize.Width / 2.0));
						break;
					case HorizontalAlignment.Right:
						borderX = finalSize.Width;
						break;
				}
				switch (element.VerticalAlignment)
				{
					case VerticalAlignment.Top:
						borderY = -element.DesiredSize.Height;
						break;
					case VerticalAlignment.Center:
						borderY = ((finalSize.Height / 2.0) - (element.DesiredSize.Height / 2.0));
						break;
					case VerticalAlignment.Bottom:
						borderY = finalSize.Height;
						break;
				}

				// Only a child stretched both ways is sized to cover the whole adorned area. Every
				// other child keeps its desired size.
				if (element.HorizontalAlignment == HorizontalAlignment.Stretch &&
					element.VerticalAlignment == VerticalAlignment.Stretch)
				{
					arrangeSize = finalSize;
				}

				element.Arrange(new Rect(new Point(borderX, borderY), arrangeSize));
			}

			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return visualChildren[index];
		}


		protected override int VisualChildrenCount
		{
			get
			{
				// Reports no children until initialize has created the collection.
				if (visualChildren == null)
					return 0;
				else
					return visualChildren.Count;
			}
		}

		public static readonly RoutedEvent DragSideDeltaEvent = EventManager.RegisterRoutedEvent("DragSideDelta", RoutingStrategy.Bubble, typeof(DragSideDeltaEventHandler), typeof(ResizeAdorner));
	}
}
