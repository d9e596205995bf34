/*
 * Lays out the cell elements of a worksheet view as a WPF panel. Each child is placed by attached
 * Row, Column and span properties against the row and column collections, scrolled so that the Top
 * row and the Left column sit at the panel origin. MeasureOverride first builds a per-row map of
 * occupied columns with CalculatePositions, then measures each child. ArrangeOverride takes a
 * fresh LayoutInfo snapshot and places each FrameworkElement child; an Overflow child may widen to
 * the right until it meets another occupied column. Hit-testing helpers find the grid under a
 * point, and GetCellAddressAt moves a point that falls past a pane edge into the neighbouring
 * frozen pane before turning it into a cell address.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AlroRia.UI;

#endregion

namespace AlroRia.Spreadsheet.UI {
	/// <summary>
	/// Represents a panel that lays out the cells of a worksheet.
	/// </summary>
	public sealed class WorksheetGrid : Panel {
		/// <summary>
		/// Each Grid part binds its commands and input handlers to the grid it serves.
		/// </summary>
		public WorksheetGrid() {
			// Twenty feature classes each receive this panel once per instance, during
			// construction, so they run before Columns, Rows or any child has been assigned.
			GridSelection.EnableCommands(this);
			GridMouseSelection.EnableCommands(this);
			GridKeyboardNavigation.EnableCommands(this);
			GridEditing.EnableCommands(this);
			GridFormulaEditing.EnableCommands(this);
			GridFormatting.EnableCommands(this);
			GridBorders.EnableCommands(this);
			GridClipboard.EnableCommands(this);
			GridUndoRedo.EnableCommands(this);
			GridCalculations.EnableCommands(this);
			GridComments.EnableCommands(this);
			GridConditionalFormatting.EnableCommands(this);
			GridFiltering.EnableCommands(this);
			GridGetData.EnableCommands(this);
			GridGrouping.EnableCommands(this);
			GridPageSetup.EnableCommands(this);
			GridPanes.EnableCommands(this);
			GridProtection.EnableCommands(this);
			GridValidation.EnableCommands(this);
			WorksheetCharting.EnableCommands(this);
		}

		/// <summary>
		/// A change of collection triggers a new arrange pass, and OnColumnsChanged connects the
		/// new collection's LayoutChanged event so that later width changes also reach this grid.
		/// </summary>
		public static readonly DependencyProperty ColumnsProperty =
			DependencyProperty.Register("Columns", typeof(ColumnCollection), typeof(WorksheetGrid),
		                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange, OnColumnsChanged));

		/// <summary>
		/// Index of the first visible column; arrange subtracts that column's offset from every
		/// child's left edge, so raising it scrolls content left.
		/// </summary>
		public static readonly DependencyProperty LeftProperty =
			DependencyProperty.Register("Left", typeof(Int32), typeof(WorksheetGrid),
			                            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsArrange));

		/// <summary>
		/// Same pattern as ColumnsProperty: arrange is invalidated on change, and OnRowsChanged
		/// subscribes to the new collection's LayoutChanged event.
		/// </summary>
		public static readonly DependencyProperty RowsProperty =
			DependencyProperty.Register("Rows", typeof(RowCollection), typeof(WorksheetGrid),
			                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange, OnRowsChanged));

		/// <summary>
		/// Index of the first visible row, used like Left but on the vertical axis; the change
		/// callback is empty, so only the AffectsArrange option reacts to it.
		/// </summary>
		public static readonly DependencyProperty TopProperty =
			DependencyProperty.Register("Top", typeof(Int32), typeof(WorksheetGrid),
		                            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsArrange, onTopChanged));

		/// <summary>
		/// Shared metadata options for ItemWidth and ItemHeight, so that an explicit size change
		/// re-arranges both the child and this panel.
		/// </summary>
		private const FrameworkPropertyMetadataOptions op = FrameworkPropertyMetadataOptions.AffectsArrange |
		                                                    FrameworkPropertyMetadataOptions.AffectsParentArrange;

		/// <summary>
		/// Identifies the ColumnOffset XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty ColumnOffsetProperty =
			DependencyProperty.RegisterAttached("ColumnOffset", typeof(Double), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(0.0,
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsArrange |
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsParentArrange));

		/// <summary>
		/// Identifies the Column XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty ColumnProperty =
			DependencyProperty.RegisterAttached("Column", typeof(Int32), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsParentArrange,
			                                                                  OnCellAttachedPropertyChanged),
			                                    IsIntValueNotNegative);

		/// <summary>
		/// Identifies the ColumnSpan XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty ColumnSpanProperty =
			DependencyProperty.RegisterAttached("ColumnSpan", typeof(Int32), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(1, OnCellAttachedPropertyChanged),
			                                    IsIntValueGreaterThanZero);

		/// <summary>
		/// Registered with plain metadata, without layout options or a change callback; when true,
		/// the child takes the panel's full height and its top is forced to 0.
		/// </summary>
		public static DependencyProperty IsFullColumnProperty = DependencyProperty.RegisterAttached(
			"IsFullColumn", typeof(Boolean), typeof(WorksheetGrid), new PropertyMetadata(false));

		public static DependencyProperty IsFullRowProperty = DependencyProperty.RegisterAttached(
			"IsFullRow", typeof(Boolean), typeof(WorksheetGrid), new PropertyMetadata(false));

		/// <summary>
		/// NaN is the "not set" default, which makes the height come from the spanned rows;
		/// ForcePositive clamps negative values to 0, and because Math.Max returns NaN when given
		/// NaN, the default survives coercion.
		/// </summary>
		public static DependencyProperty ItemHeightProperty =
			DependencyProperty.RegisterAttached("ItemHeight", typeof(Double), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(Double.NaN, op, null,
			                                        ForcePositive));

		/// <summary>
		/// Identifies the ItemWidth XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty ItemWidthProperty =
			DependencyProperty.RegisterAttached("ItemWidth", typeof(Double), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(Double.NaN, op, null,
			                                        ForcePositive));

		/// <summary>
		/// When true, the child is sized by GetRect(CellAddress, int, int, Size) using its desired
		/// width and the occupied-column map, rather than by its own cell span alone.
		/// </summary>
		public static DependencyProperty OverflowProperty =
			DependencyProperty.RegisterAttached("Overflow", typeof(Boolean), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(false,
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsArrange |
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsParentArrange));

		public static DependencyProperty RowOffsetProperty =
			DependencyProperty.RegisterAttached("RowOffset", typeof(Double), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(0.0,
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsArrange |
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsParentArrange));

		/// <summary>
		/// Identifies the Row XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty RowProperty =
			DependencyProperty.RegisterAttached("Row", typeof(Int32), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(0, OnCellAttachedPropertyChanged),
			                                    IsIntValueNotNegative);

		/// <summary>
		/// Identifies the RowSpan XAML attached property. This field is read-only.
		/// </summary>
		public static DependencyProperty RowSpanProperty =
			DependencyProperty.RegisterAttached("RowSpan", typeof(Int32), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(1, OnCellAttachedPropertyChanged),
			                                    IsIntValueGreaterThanZero);

		/// <summary>
		/// When true, ArrangeChild replaces the computed height with the child's desired height, in
		/// both the overflow and the normal path.
		/// </summary>
		public static DependencyProperty VerticalOverflowProperty =
			DependencyProperty.RegisterAttached("VerticalOverflow", typeof(Boolean), typeof(WorksheetGrid),
			                                    new FrameworkPropertyMetadata(false,
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsArrange |
			                                                                  FrameworkPropertyMetadataOptions.
			                                                                    	AffectsParentArrange));

		/// <summary>
		/// Snapshot of cumulative column and row offsets, rebuilt on every arrange pass with a
		/// non-null Columns and Rows; read by GetRect(CellAddress, int, int).
		/// </summary>
		private LayoutInfo layoutInfo;

		/// <summary>
		/// Maps a row index to the starting columns of the visible, non-full-column children that
		/// cover that row; CalculatePositions rebuilds it, and the overflow GetRect reads it.
		/// </summary>
		private Dictionary<int, List<int>> positions;

		public ColumnCollection Columns {
			get { return (ColumnCollection)GetValue(ColumnsProperty); }
			set { SetValue(ColumnsProperty, value); }
		}

		public RowCollection Rows {
			get { return (RowCollection)GetValue(RowsProperty); }
			set { SetValue(RowsProperty, value); }
		}

		public Int32 Top {
			get { return (Int32)GetValue(TopProperty); }
			set { SetValue(TopProperty, value); }
		}

		public Int32 Left { get { return (Int32)GetValue(LeftProperty);} set {  SetValue(LeftProperty,value);} }

		/// <summary>
		/// The delegate maps an element to the pointer position in that element's coordinates, so
		/// the same input can be tested against this grid and against its ancestors.
		/// </summary>
		internal WorksheetGrid GetHitGrid(Func<FrameworkElement, Point> fn) {
			if(IsInside(this, fn)) return this;
			FrameworkElement control = this;
			// Walks up the visual tree until an ancestor contains the point; this finds a common
			// container from which a hit test can reach a sibling grid, such as another frozen
			// pane.
			while(control != null && !IsInside(control, fn))
				control = (FrameworkElement) VisualTreeHelper.GetParent(control);
			
			if(control == null) return this;
			// Hit-tests from that ancestor using the point in its own coordinates; every failed
			// step below falls back to returning this grid.
			var testResult = VisualTreeHelper.HitTest(control, fn(control));
			if(testResult == null) return this;

			var visualHit = testResult.VisualHit as Visual;
			if(visualHit == null) {
				return this;
			}
			var visual = visualHit as DependencyObject;
			
			// Returns the nearest WorksheetGrid that GetAncestor finds for the hit visual, or this
			// grid when none is found.
			var grid = visual.GetAncestor<WorksheetGrid>();
			return grid ?? this;
		}

		private static bool IsInside(FrameworkElement source, Func<FrameworkElement, Point> mouseEventArgs) {
			Contract.Assert(source != null);
			var pos = mouseEventArgs(source);
			// Bounds are inclusive on all four sides, so a point exactly on the right or bottom
			// edge still counts as inside.
			return pos.X >= 0 && pos.Y >= 0 && pos.X <= source.ActualWidth && pos.Y <= source.ActualHeight;
		}

		#region Private Members

		/// <summary>
		/// Called when [top changed].
		/// </summary>
		/// <param name="d">The d.</param>
		/// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void onTopChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {}

		/// <summary>
		/// Forces the Double value of the position to be nonnegative.
		/// Somehow it seems that the layout on WPF can lead to negative sizes,
		/// which is invalid.
		/// </summary>
		/// <param name="d"></param>
		/// <param name="v"></param>
		/// <returns></returns>
		private static object ForcePositive(DependencyObject d, object v) {
			// Only double values are clamped, for example -3.5 becomes 0.0; any other value type
			// passes through unchanged.
			if(v is double) return Math.Max((double)v, 0.0);
			return v;
		}

		/// <summary>
		/// Called when [cell attached property changed].
		/// </summary>
		/// <param name="d">The d.</param>
		/// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void OnCellAttachedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var uiElement = d as UIElement;

			if(uiElement != null) {
				// Only a child whose direct visual parent is a WorksheetGrid triggers a
				// re-arrange; elements hosted anywhere else ignore the change.
				var gridLine = VisualTreeHelper.GetParent(uiElement) as WorksheetGrid;
				if(gridLine != null) {
					gridLine.InvalidateArrange();
				}
			}
		}

		/// <summary>
		/// Determines whether [is int value greater than zero] [the specified value].
		/// </summary>
		/// <param name="value"> The value. </param>
		/// <returns>
		/// 	<c> true </c> if [is int value greater than zero] [the specified value]; otherwise, <c> false </c> .
		/// </returns>
		private static Boolean IsIntValueGreaterThanZero(Object value) {
			// Used as the validation callback for ColumnSpan and RowSpan, so setting a span of 0
			// or less is rejected when the value is set.
			return (Int32)value > 0;
		}

		/// <summary>
		/// Determines whether [is int value not negative] [the specified value].
		/// </summary>
		/// <param name="value"> The value. </param>
		/// <returns>
		/// 	<c> true </c> if [is int value not negative] [the specified value]; otherwise, <c> false </c> .
		/// </returns>
		private static Boolean IsIntValueNotNegative(Object value) {
			// Used for Row and Column, so negative indices are rejected while index 0 is allowed.
			return (Int32)value >= 0;
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Gets the overflow.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Boolean GetOverflow(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Boolean)element.GetValue(OverflowProperty);
		}

		[AttachedPropertyBrowsableForChildren]
		public static Boolean GetVerticalOverflow(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Boolean)element.GetValue(VerticalOverflowProperty);
		}

		/// <summary>
		/// Gets the column.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Int32 GetColumn(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Int32)element.GetValue(ColumnProperty);
		}

		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Double GetItemWidth(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Double)element.GetValue(ItemWidthProperty);
		}

		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Double GetItemHeight(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Double)element.GetValue(ItemHeightProperty);
		}

		/// <summary>
		/// Gets the top.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Double GetRowOffset(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Double)element.GetValue(RowOffsetProperty);
		}

		/// <summary>
		/// Gets the left.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Double GetColumnOffset(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Double)element.GetValue(ColumnOffsetProperty);
		}

		/// <summary>
		/// Gets the column span.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Int32 GetColumnSpan(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Int32)element.GetValue(ColumnSpanProperty);
		}

		/// <summary>
		/// Gets the row.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Int32 GetRow(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Int32)element.GetValue(RowProperty);
		}

		/// <summary>
		/// Gets the row span.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <returns> </returns>
		[AttachedPropertyBrowsableForChildren]
		public static Int32 GetRowSpan(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (Int32)element.GetValue(RowSpanProperty);
		}

		[AttachedPropertyBrowsableForChildren]
		public static bool GetIsFullColumn(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (bool)element.GetValue(IsFullColumnProperty);
		}
		
		[AttachedPropertyBrowsableForChildren]
		public static bool GetIsFullRow(UIElement element) {
			if(element == null) throw new ArgumentNullException("element");
			return (bool)element.GetValue(IsFullRowProperty);
		}

		/// <summary>
		/// Sets the column.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetColumn(UIElement element, Int32 value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ColumnProperty, value);
		}

		/// <summary>
		/// Sets the width.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetItemWidth(UIElement element, Double value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ItemWidthProperty, value);
		}

		/// <summary>
		/// Sets the height.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetItemHeight(UIElement element, Double value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ItemHeightProperty, value);
		}

		/// <summary>
		/// Sets the left.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetColumnOffset(UIElement element, Double value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ColumnOffsetProperty, value);
		}

		/// <summary>
		/// Sets the top.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetRowOffset(UIElement element, Double value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(RowOffsetProperty, value);
		}

		/// <summary>
		/// Sets the is full column.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetIsFullColumn(UIElement element, bool value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(IsFullColumnProperty, value);
		}

		/// <summary>
		/// Sets the is full row.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetIsFullRow(UIElement element, bool value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(IsFullRowProperty, value);
		}

		/// <summary>
		/// Sets the overflow.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetOverflow(UIElement element, Boolean value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(OverflowProperty, value);
		}

		public static void SetVerticalOverflow(UIElement element, Boolean value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(VerticalOverflowProperty, value);
		}

		/// <summary>
		/// Sets the column span.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetColumnSpan(UIElement element, Int32 value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(ColumnSpanProperty, value);
		}

		/// <summary>
		/// Sets the row.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetRow(UIElement element, Int32 value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(RowProperty, value);
		}

		/// <summary>
		/// Sets the row span.
		/// </summary>
		/// <param name="element"> The UI element. </param>
		/// <param name="value"> The value. </param>
		public static void SetRowSpan(UIElement element, Int32 value) {
			if(element == null) throw new ArgumentNullException("element");
			element.SetValue(RowSpanProperty, value);
		}

		/// <summary>
		/// Called when [columns changed].
		/// </summary>
		/// <param name="d"> The d. </param>
		/// <param name="e"> The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data. </param>
		private static void OnColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// Subscribes only on the new collection, and does nothing when the new value is null.
			var gridLine = (WorksheetGrid)d;
			var coll = (ColumnCollection)e.NewValue;
			if(coll != null) coll.LayoutChanged += gridLine.OnLayoutChanged;
		}

		/// <summary>
		/// Measure is invalidated as well as arrange because non-overflow children are measured at
		/// their cell's size, which changes whenever a width or height changes.
		/// </summary>
		private void OnLayoutChanged(Object sender, EventArgs args) {
			InvalidateMeasure();
			InvalidateArrange();
		}

		/// <summary>
		/// Called when [rows changed].
		/// </summary>
		/// <param name="d"> The d. </param>
		/// <param name="e"> The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data. </param>
		private static void OnRowsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			var gridLine = (WorksheetGrid)d;
			var coll = (RowCollection)e.NewValue;
			if(coll != null) coll.LayoutChanged += gridLine.OnLayoutChanged;
		}

		#endregion

		#region Layout

		/// <summary>
		/// Without both collections, no child is arranged and the full final size is reported.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize) {
			if(Columns == null) return finalSize;
			if(Rows == null) return finalSize;
			
			// Built from the current Top and Left, so a scroll recomputes which columns and rows
			// fall inside finalSize.
			layoutInfo = new LayoutInfo(this, Columns, Rows, finalSize);
			UIElement element;
			// Rebuilds the occupied-column map only when at least one child overflows, so an
			// arrange-only pass such as a scroll or an offset change still sees the current
			// children.
			foreach(var child in InternalChildren) {
				element = (UIElement)child;
				if(GetOverflow(element)) {
					CalculatePositions();
					break;
				}
			}

			// Read once so every child in this pass uses the same clipping decision.
			var clipToBounds = ClipToBounds;

			foreach(var child in InternalChildren) {
				element = (UIElement)child;
				// Children that are not FrameworkElements are neither positioned nor arranged.
				if(!(element is FrameworkElement)) continue;
				ArrangeChild((FrameworkElement)element, finalSize, clipToBounds);
			}

			return finalSize;
		}

		internal void CalculatePositions() {
			// The map is replaced before the overflow check, so when no child overflows it is left
			// empty rather than holding stale entries.
			positions = new Dictionary<int, List<int>>();
			bool hasOverflow=false;
			UIElement element;
			foreach(var ui in InternalChildren) {
				element = (UIElement)ui;
				if(GetOverflow(element)) {
					hasOverflow = true;
					break;
				}
			}
			// Without an overflow child nothing consults the map, so building it is skipped.
			if(!hasOverflow) return;


			foreach (var ui in InternalChildren)
			{
				element = (UIElement)ui;
				// Collapsed and hidden children take no space, so they never stop an overflow from
				// spreading.
				if (element.Visibility != Visibility.Visible) continue;
				var row = GetRow(element);
				var rowSpan = GetRowSpan(element);
				var column = GetColumn(element);
				// Full-column children are left out of the map, so they do not block overflowing
				// neighbours.
				if (GetIsFullColumn(element)) {
					continue;
				}
				// Each row covered by the child records only its starting column; for example, a
				// child at row 3 with RowSpan 2 and column 5 adds 5 to the lists for rows 3 and 4,
				// and duplicates are allowed.
				for (var i = row; i < row + rowSpan; i++)
				{
					List<int> result;
					if (!positions.TryGetValue(i, out result))
					{
						result = new List<int>();
						positions.Add(i, result);
					}
					result.Add(column);
				}
			}
		}

		/// <summary>
		/// Computes the size MeasureOverride gives a non-overflow child; explicit ItemWidth or
		/// ItemHeight wins, then the full panel width or height for full rows or columns, and
		/// otherwise the span's extent.
		/// </summary>
		private Rect GetRect(UIElement element, Size size) {
			var width = GetItemWidth(element);
			if(double.IsNaN(width)) {
				if(GetIsFullRow(element))
					width = size.Width;
				else {
					var span = GetColumnSpan(element);
					// Takes the last spanned column; with a span of 1 it is the start column, and
					// its own width is used.
					var c = Columns[GetColumn(element)+GetColumnSpan(element) - 1];
					// For a span above 1, the width runs from the first column's offset to the
					// last column's right edge; for example, columns 2 to 4 with column 2 at
					// offset 128 and column 4 at offset 272 and width 64 give 272 + 64 - 128 =
					// 208.
					width = span == 1
					        	? c.ActualWidth
					        	:  c.Offset + c.ActualWidth - Columns[GetColumn(element)].Offset;
				}
			}
			var height = GetItemHeight(element);
			if(double.IsNaN(height)) {
				if(GetIsFullColumn(element))
					height = size.Height;
				else {
					var span = GetRowSpan(element);
					// Same span arithmetic on rows: the last spanned row's bottom edge minus the
					// first row's offset.
					var r = Rows[GetRow(element) + span -1];
					height = span == 1 ? r.ActualHeight : r.Offset + r.ActualHeight - Rows[GetRow(element)].Offset;
				}
			} 

			// The position is relative to the Left column and the Top row, but MeasureOverride
			// only reads the size of this rect.
			var rect = new Rect(new Point(Columns.GetOffset(GetColumn(element)) - Columns[Left].Offset, 
				Rows.GetOffset(GetRow(element)) - Rows.GetOffset(Top)),
				new Size(width, height));
			return rect;
		}

		/// <summary>
		/// Non-overflow children get a rect from their cell span, shifted by ColumnOffset and
		/// RowOffset and then overridden by the full-row, full-column and explicit-size rules in
		/// that order; overflow children get a rect from the occupied-column map and their desired
		/// size.
		/// </summary>
		public void ArrangeChild(FrameworkElement element, Size size, Boolean clipToBounds) {
			Rect newRect;
			if(GetOverflow(element)) {
				var r = GetRow(element);
				var c = GetColumn(element);
				var spanRow = GetRowSpan(element);
				var spanCol = GetColumnSpan(element);
				// Depends on positions having been filled by CalculatePositions and on the child
				// having been measured, because DesiredSize supplies the width the content wants.
				newRect = GetRect(new CellAddress(r, c), spanCol, spanRow, element.DesiredSize);
			}else {
				var row = GetRow(element);
				var col = GetColumn(element);
				var top = Rows.GetOffset(row);
				var left = Columns.GetOffset(col);
				var yt = Rows.GetOffset(Top);
				var xt = Columns.GetOffset(Left);
				// Scroll correction: absolute sheet offsets minus the offsets of the first visible
				// column and row, so the Left and Top cell lands at the origin.
				var pos = new Point(left - xt, top - yt);
				double width;
				if(GetIsFullRow(element))
					width = size.Width;
				else {
					Column c = Columns[GetColumn(element)+GetColumnSpan(element)-1];
					var right = c.Offset + c.ActualWidth;
					// This reduces to the right edge minus the start column's offset; for example,
					// with 64-pixel columns, column 2, span 2 and Left 1: right 256, xt 64, pos.X
					// 64, so width 128.
					width = right - xt - pos.X;
				}
				double height;
				if(GetIsFullColumn(element))
					height = size.Height;
				else {
					Row r = Rows[GetRow(element)+GetRowSpan(element)-1];
					height = r.Offset + r.ActualHeight - yt - pos.Y;
				}
				newRect = new Rect(pos, new Size(width, height));

				// The per-child pixel offsets are added after span sizing, so they move the
				// element without resizing it.
				newRect = new Rect(newRect.Left+GetColumnOffset(element),
				                   newRect.Top+GetRowOffset(element),
				                   newRect.Width,
				                   newRect.Height);

				// A full-column child keeps its horizontal position but is stretched from the
				// panel top to the full height, which discards any RowOffset.
				if(GetIsFullColumn(element)) {
					newRect = new Rect(newRect.Left, 0, newRect.Width, size.Height);
				}

				// A full-row child likewise starts at x 0 and takes the full panel width.
				if(GetIsFullRow(element)) {
					newRect = new Rect(0, newRect.Top, size.Width, newRect.Height);
				}

				// Explicit sizes are applied last, so a non-NaN ItemWidth or ItemHeight overrides
				// both span and full-row or full-column sizing.
				width = GetItemWidth(element);
				height = GetItemHeight(element);
				if(!double.IsNaN(width))
					newRect = new Rect(newRect.Left, newRect.Top, width, newRect.Height);
				if(!double.IsNaN(height))
					newRect = new Rect(newRect.Left, newRect.Top, newRect.Width, height);
			}

			// Applies to both branches, letting content grow taller than its rows.
			if(GetVerticalOverflow(element))
				newRect = new Rect(newRect.Left, newRect.Top, newRect.Width, element.DesiredSize.Height);
			// Clipping caps each dimension at 20 pixels beyond the panel size; the position is
			// left unchanged.
			if(clipToBounds)
				newRect = new Rect(newRect.Left, newRect.Top, Math.Min(newRect.Width, size.Width + 20), Math.Min(newRect.Height, size.Height + 20));
			element.Arrange(newRect);
		}

		private Rect GetRect(CellAddress address, int colSpan, int rowSpan) {
			return layoutInfo.GetRect(address, new CellSpan(rowSpan, colSpan));
		}

		private Rect GetRect(CellAddress address, int colSpan, int rowSpan, Size minSize) {
			// Absolute offsets of the cell's start; the scroll correction is applied only when the
			// rect is built at the end.
			var startX = Columns.GetOffset(address.Column);
			var startY = Rows.GetOffset(address.Row);
			// The column that follows the one reached by the content's desired right edge, i.e.
			// the furthest column the overflow may run to.
			var targetMaxNoWrap = Columns.GetIndexForOffset(startX + minSize.Width) + 1;
			for(var i = address.Row; i < address.Row + rowSpan; i++) {
				List<int> result;
				if(positions.TryGetValue(i, out result)) {
					// Only entries to the right of the start column can block the spread; the
					// child's own entry equals address.Column and is skipped, and the nearest
					// blocker in any spanned row wins.
					foreach(var r in result) {
						if(r > address.Column) {
							targetMaxNoWrap = Math.Min(targetMaxNoWrap, r);
						}
					}
				}
			}
			// The right edge is never less than the end of the cell's own span; for example, with
			// the target lowered to column 4 and a span ending at column 3, the edge is column 4's
			// offset.
			var sx = Math.Max(Columns.GetOffset(address.Column + colSpan), Columns.GetOffset(targetMaxNoWrap));
			// The height always equals the row span; the desired height is not used here.
			var sy = Math.Max(Rows.GetOffset(address.Row + rowSpan), 0);

			// Width and height are taken from the absolute edges, while the position is shifted by
			// the Top and Left offsets into panel coordinates.
			return new Rect(startX - Columns.GetOffset(Left), startY - Rows.GetOffset(Top), sx - startX, sy - startY);
		}

		/// <summary>
		/// The map is rebuilt before measuring because the overflow arrange path reads it later.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize) {
			if(Columns == null || Rows == null) return new Size(0, 0);
			CalculatePositions();
			
			foreach(UIElement element in InternalChildren) {
				// Overflow children are measured against the whole available size, so their
				// DesiredSize reflects the full content width used by the overflow GetRect.
				if(GetOverflow(element))
					element.Measure(availableSize);
				else {
					// Other children are measured at their cell's size.
					var rect = GetRect(element, availableSize);
					element.Measure(rect.Size);
				}
			}
			var width = 0.0;
			var height = 0.0;
			// The panel's own desired size comes from the enclosing worksheet fragment, not from
			// the children; each dimension stays 0 when there is no fragment or the fragment has
			// no value for it.
			var parent  = GetWorksheetFragment(this);
			if(parent != null)
			{
				if (parent.DesiredWidth.HasValue)
					width = parent.DesiredWidth.Value;
				if (parent.DesiredHeight.HasValue)
					height = parent.DesiredHeight.Value;
			}
			return new Size(width, height);
		}

		internal static WorksheetPane GetWorksheetPane(UIElement worksheetGrid) {
			return SpreadsheetElement.GetWorksheetPane(worksheetGrid);
		}

		internal static IWorksheetFragment GetWorksheetFragment(UIElement worksheetGrid)
		{
			return SpreadsheetElement.GetWorksheetFragment(worksheetGrid);
		}

		/// <summary>
		/// Scrolling is delegated to the pane that SpreadsheetElement reports for this grid.
		/// </summary>
		internal void MakeVisible(CellAddress a) {
			var pane = GetWorksheetPane(this);
			pane.EnsureVisible(a);
		}


		private static Worksheet GetWorksheet(Object sender) {
			return WorksheetHelper.GetWorksheet(sender);
		}

		/// <summary>
		/// Snapshot of cumulative pixel offsets for the columns and rows that fit within a size,
		/// starting at a top-left cell; addresses outside the snapshot are clamped or passed to the
		/// collections.
		/// </summary>
		internal class LayoutInfo {
			private CellAddress _topLeft;

			private readonly ColumnCollection _columns;
			private readonly List<double> _columnOffsets = new List<double>();
			private readonly RowCollection _rows;
			private readonly List<double> _rowOffsets = new List<double>();

			/// <summary>
			/// Each list holds the start offset of every column or row that fits, plus one final
			/// entry for the total extent.
			/// </summary>
			internal LayoutInfo(CellPosition topLeft, ColumnCollection columns, RowCollection rows, Size size) {
				_columns = columns;
				_rows = rows;
				_topLeft = (CellAddress)topLeft;
				var offset = 0.0;
				var index = topLeft.Column;
				// Keeps adding columns while the running total is below the width; for example,
				// widths of 64 and a width of 150 give 0, 64 and 128, and then 192 is appended
				// after the loop.
				while(offset < size.Width && _columns.ValidIndex(index)) {
					_columnOffsets.Add(offset);
					offset += columns[index].ActualWidth;
					index++;
				}
				// The trailing entry makes the right edge of the last included column available to
				// GetRect.
				_columnOffsets.Add(offset);
				offset = 0.0;
				index = topLeft.Row;
				while(offset < size.Height && _rows.ValidIndex(index)) {
					_rowOffsets.Add(offset);
					offset += rows[index].ActualHeight;
					index++;
				}
				_rowOffsets.Add(offset);
			}

			/// <summary>
			/// The top-left cell is built as row Top and column Left.
			/// </summary>
			public LayoutInfo(WorksheetGrid grid, ColumnCollection columns, RowCollection rows, Size size)
				: this(new CellAddress(grid.Top, grid.Left), columns, rows, size){}


// ReSharper disable InconsistentNaming
			internal CellAddress GetCellAddressAt(Point point) {
				var j = 0;
				var found = false;
				// Finds the first offset past the point and steps back one, giving the column
				// index relative to the top-left; with offsets 0, 64, 128, 192 and X = 100, the
				// loop stops at 128 and returns 1.
				for(j = 0; j < _columnOffsets.Count; j++) {
					if(_columnOffsets[j] > point.X) {
						// A negative X stops at index 0 and yields -1, which later becomes the
						// column before the top-left and is then clamped at 0.
						j--;
						found = true;
						break;
					}
				}
				// When the point lies beyond every stored offset, the index is found from the full
				// column collection using the absolute offset.
				if(!found) {
					j = _columns.GetIndexForOffset(point.X + _columns.GetOffset(_topLeft.Column)) - _topLeft.Column;
				}

				var i = 0;
				found = false;
				for(i = 0; i < _rowOffsets.Count; i++) {
					if(_rowOffsets[i] > point.Y) {
						i--;
						found = true;
						break;
					}
				}
				if(!found) {
					i = _rows.GetIndexForOffset(point.Y + _rows.GetOffset(_topLeft.Row)) - _topLeft.Row;
				}
				// Converts back to absolute indices and clamps the row to 0..1048575 and the
				// column to 0..16383.
				var r = i + _topLeft.Row;
				r = Math.Max(r, 0);
				r = Math.Min(r, 1048575);
				var col = j + _topLeft.Column;
				col = Math.Max(col, 0);
				col = Math.Min(col, 16383);
				return new CellAddress(r, col);
			}

			/// <summary>
			/// Indices before the snapshot map to 0, and indices past it map to the total extent,
			/// so a rect that spans past the visible area ends at the last computed edge.
			/// </summary>
			private double GetColumnOffset(int i) {
				i = i - _topLeft.Column;
				if(i < 0) return 0;
				if(i >= _columnOffsets.Count) return _columnOffsets[_columnOffsets.Count - 1];
				return _columnOffsets[i];
			}

			private double GetRowOffset(int i) {
				i = i - _topLeft.Row;
				if(i < 0) return 0;
				if(i >= _rowOffsets.Count) return _rowOffsets[_rowOffsets.Count - 1];

				return _rowOffsets[i];
			}

			public Rect GetRect(CellAddress address, CellSpan span) {
				var top = GetRowOffset(address.Row);
				var left = GetColumnOffset(address.Column);
				// A zero span in either dimension resets the span to 1 by 1, so (0, 3) becomes a
				// single cell.
				if(span.Row == 0)
					span = new CellSpan(1, 1);
				if(span.Column == 0)
					span = new CellSpan(1, 1);
				var bottom = GetRowOffset(address.Row + span.Row);
				var right = GetColumnOffset(address.Column + span.Column);
				return new Rect(left, top, right - left, bottom - top);
			}
// ReSharper restore InconsistentNaming
		}

		/// <summary>
		/// Where a coordinate lies relative to the current pane: below 0, within 0..size inclusive,
		/// or above the size.
		/// </summary>
		private enum PanePosition { Before, On, After }

		/// <summary>
		/// Converts the pointer position to this grid's coordinates and resolves it through the
		/// pane logic.
		/// </summary>
		internal CellAddress GetCellAddressFrom(Func<FrameworkElement, Point> fn) {
			return GetCellAddressAt(fn(this));
		}

		/// <summary>
		/// Get the address of hte cell at a specific pixel location of the control
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		internal CellAddress GetCellAddressAt(Point point) {
			// The point starts in the coordinates of this grid's pane; the cases below can move it
			// into another pane of the same worksheet.
			var pane = GetWorksheetPane(this);
			var sheet = pane.Worksheet;

			PanePosition x;
			if(point.X > pane.Width) x = PanePosition.After;
			else if(point.X < 0) x = PanePosition.Before;
			else x = PanePosition.On;

			PanePosition y;
			if(point.Y > pane.Height) y = PanePosition.After;
			else if(point.Y < 0) y = PanePosition.Before;
			else y = PanePosition.On;
			// The outer switch selects the horizontal case and the inner switches the vertical
			// case and the current pane type; where a neighbouring pane applies, the point is
			// shifted by the crossed pane's width or height and the pane is replaced, while every
			// unlisted combination keeps the current pane.
			switch(x) {
				case PanePosition.After:
					switch(y) {
						case PanePosition.After:
							switch(pane.PaneType) {
								case PaneType.BottomRight: {
									break;
								}
								case PaneType.BottomLeft: {
									if(sheet.BottomRightPane != null) {
										// Moving right from the bottom-left pane: subtracting its
										// width expresses the point in bottom-right coordinates.
										point += new Vector(-pane.Width, 0);
										pane = sheet.BottomRightPane;
									}
									break;
								}
								case PaneType.TopLeft: {
									if(sheet.BottomRightPane != null) {
										// From the top-left pane, past both edges: the
										// bottom-right pane is preferred, then top-right, then
										// bottom-left, and only the crossed edges are subtracted.
										point += new Vector(-pane.Width, -pane.Height);
										pane = sheet.BottomRightPane;
									} else if(sheet.TopRightPane != null) {
										point += new Vector(-pane.Width, 0);
										pane = sheet.TopRightPane;
									}else if(sheet.BottomLeftPane != null) {
										point += new Vector(0, - pane.Height);
										pane = sheet.BottomLeftPane;
									}
									break;
								}
								case PaneType.TopRight: {
									if(sheet.BottomRightPane != null) {
										point += new Vector(0, -pane.Height);
										pane = sheet.BottomRightPane;
									}
									break;
								}
							}
							break;
						case PanePosition.Before:
							switch(pane.PaneType) {
								case PaneType.TopLeft: {
									if(sheet.TopRightPane != null) {
										point += new Vector(-pane.Width, 0);
										pane = sheet.TopRightPane;
									}
									break;
								}
								case PaneType.BottomLeft: {
									if(sheet.TopRightPane != null) {
										pane = sheet.TopRightPane;
										// Up and right from the bottom-left pane into the
										// top-right pane: the top-left width is subtracted and the
										// top-left height is added, because the point's Y is
										// negative relative to the lower pane.
										point += new Vector(-sheet.TopLeftPane.Width, sheet.TopLeftPane.Height);
									} else {
										point += new Vector(0, pane.Height);
										pane = sheet.TopLeftPane;
									}
									break;
								}
								case PaneType.BottomRight: {
									break;
								}
								case PaneType.TopRight: {
									break;
								}
							}
							break;
						case PanePosition.On:
							switch(pane.PaneType) {
								case PaneType.TopLeft: {
									// Example: a top-left pane 200 wide and a point at (250, 50)
									// with Y inside the pane gives (50, 50) in the top-right pane.
									if(sheet.TopRightPane != null) {
										point -= new Vector(pane.Width, 0);
										pane = sheet.TopRightPane;
									}
									break;
								}
								case PaneType.BottomLeft: {
									if(sheet.BottomRightPane != null) {
										point -= new Vector(pane.Width, 0);
										pane = sheet.BottomRightPane;
									}
									break;
								}
								case PaneType.BottomRight: {
									break;
								}
								case PaneType.TopRight: {
									break;
								}
							}
							break;
					}
					break;
				case PanePosition.Before:
					switch(y) {
						case PanePosition.After:
							switch(pane.PaneType) {
								case PaneType.BottomRight: {
									break;
								}
								case PaneType.BottomLeft: {
									break;
								}
								case PaneType.TopLeft: {
									if(sheet.BottomLeftPane != null) {
										point += new Vector(0, -pane.Height);
										pane = sheet.BottomLeftPane;
									}
									break;
								}
								case PaneType.TopRight: {
									if(sheet.BottomLeftPane != null) {
										point += new Vector(0, -pane.Height);
										pane = sheet.BottomLeftPane;
										// Down and left from the top-right pane: the top-right
										// height is removed, the pane switches to bottom-left, and
										// that pane's width is added to convert a negative X.
										point += new Vector(pane.Width, 0);
									} else {
										pane = sheet.TopLeftPane;
										point += new Vector(pane.Width, 0);
									}
									break;
								}
							}
							break;
						case PanePosition.Before:
							switch(pane.PaneType) {
								case PaneType.TopLeft: {
									break;
								}
								case PaneType.BottomLeft: {
									// Moving back toward the frozen area adds the frozen pane's
									// size, so a negative coordinate becomes a position inside
									// that pane.
									pane = sheet.TopLeftPane;
									point += new Vector(0, pane.Height);
									break;
								}
								case PaneType.TopRight: {
									pane = sheet.TopLeftPane;
									point += new Vector(pane.Width, 0);
									break;
								}
								case PaneType.BottomRight: {
									pane = sheet.TopLeftPane;
									point += new Vector(pane.Width, pane.Height);
									break;
								}
							}
							break;
						case PanePosition.On:
							switch(pane.PaneType) {
								case PaneType.TopLeft: {
									break;
								}
								case PaneType.BottomLeft: {
									break;
								}
								case PaneType.TopRight: {
									pane = sheet.TopLeftPane;
									point += new Vector(pane.Width, 0);
									break;
								}
								case PaneType.BottomRight: {
									// Left from the bottom-right pane into the bottom-left pane,
									// shifting X by the bottom-left width.
									pane = sheet.BottomLeftPane;
									point += new Vector(pane.Width, 0);
									break;
								}
							}
							break;
					}
					break;
				case PanePosition.On:
					switch(y) {
						case PanePosition.After:
							switch(pane.PaneType) {
								case PaneType.BottomRight: {
									break;
								}
								case PaneType.BottomLeft: {
									break;
								}
								// Downward from a top pane: subtracting the top pane's height
								// gives coordinates in the pane below, when that pane exists.
								case PaneType.TopLeft: {
									if(sheet.BottomLeftPane != null) {
										point += new Vector(0, -pane.Height);
										pane = sheet.BottomLeftPane;
									}
									break;
								}
								case PaneType.TopRight: {
									if(sheet.BottomRightPane != null) {
										point += new Vector(0, -pane.Height);
										pane = sheet.BottomRightPane;
									}
									break;
								}
							}
							break;
						case PanePosition.Before:
							switch(pane.PaneType) {
								case PaneType.TopLeft: {
									break;
								}
								case PaneType.BottomLeft: {
									pane = sheet.TopLeftPane;
									point += new Vector(0, pane.Height);
									break;
								}
								case PaneType.TopRight: {
									break;
								}
								case PaneType.BottomRight: {
									// Upward from the bottom-right pane into the top-right pane,
									// adding the top-right height.
									pane = sheet.TopRightPane;
									point += new Vector(0, pane.Height);
									break;
								}
							}
							break;
						case PanePosition.On:
							break;
					}
					break;
			}
			// The final pane converts the adjusted point into a cell address; for a point far
			// outside every pane, that pane's own handling applies.
			return pane.GetCellAddressAt(point);
		}

		#endregion
	}
}
