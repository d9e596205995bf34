using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Attached properties of the handles drawn around a formula reference: which handle an element
	/// is, and where in the reference it was grabbed for a move.
	/// </summary>
	public static class ResizeElement
	{
		public static readonly DependencyProperty ResizerTypeProperty = DependencyProperty.RegisterAttached("ResizerType", typeof(ResizerType), typeof(ResizeElement), new FrameworkPropertyMetadata(ResizerType.None));

		public static ResizerType GetResizerType(DependencyObject obj)
		{
			return (ResizerType)obj.GetValue(ResizerTypeProperty);
		}

		public static void SetResizerType(DependencyObject obj, ResizerType value)
		{
			obj.SetValue(ResizerTypeProperty, value);
		}

		public static readonly DependencyProperty MoveOffsetProperty = DependencyProperty.RegisterAttached("MoveOffset", typeof(CellRelativeAddress), typeof(ResizeElement), new FrameworkPropertyMetadata(default(CellRelativeAddress)));

		public static CellRelativeAddress GetMoveOffset(DependencyObject obj)
		{
			return (CellRelativeAddress)obj.GetValue(MoveOffsetProperty);
		}

		public static void SetMoveOffset(DependencyObject obj, CellRelativeAddress value)
		{
			obj.SetValue(MoveOffsetProperty, value);
		}
	}
}
