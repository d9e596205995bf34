/*
 * Covers the adorned element with a single templated presenter as the adorner's only visual child,
 * sized to the element's rendered size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// Covers an element with the move thumb of MoveAdornerResources; the thumb moves the anchor
	/// that is the adorner's DataContext.
	/// </summary>
	public class MoveAdorner : Adorner
	{
		private readonly ContentPresenter _presenter;

		public MoveAdorner(UIElement adornedElement) : base(adornedElement)
		{
			_presenter = new ContentPresenter { ContentTemplate = (DataTemplate)new MoveAdornerResources()["MoveAdornerTemplate"] };
			// An empty Binding sets Content to the adorner's own DataContext, so the template
			// works on the anchor.
			_presenter.SetBinding(ContentPresenter.ContentProperty, new Binding());
			AddVisualChild(_presenter);
		}

		protected override Size MeasureOverride(Size constraint)
		{
			// The constraint is ignored: the presenter always takes the element's rendered size,
			// so it covers the element exactly.
			_presenter.Measure(AdornedElement.RenderSize);
			return AdornedElement.RenderSize;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_presenter.Arrange(new Rect(finalSize));
			return finalSize;
		}

		protected override int VisualChildrenCount
		{
			get { return 1; }
		}

		protected override Visual GetVisualChild(int index)
		{
			// With one child, every index gives the presenter.
			return _presenter;
		}
	}
}
