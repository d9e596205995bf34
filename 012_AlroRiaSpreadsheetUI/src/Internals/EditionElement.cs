using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Attached properties of cell editing. An editing state (the edited cell, End mode, the last
	/// command) is kept on the editor root and inherited from there, so the grid panes, the
	/// formula bar and the headers under one root share it.
	/// </summary>
	public static class EditionElement
	{
		#region Editor Root
		/// <summary>
		/// Marks the element whose subtree shares one editing state.
		/// </summary>
		public static readonly DependencyProperty IsEditorRootProperty = DependencyProperty.RegisterAttached("IsEditorRoot", typeof(bool), typeof(EditionElement), new UIPropertyMetadata(false, onIsEditorRootChanged));

		public static bool GetIsEditorRoot(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEditorRootProperty);
		}

		public static void SetIsEditorRoot(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEditorRootProperty, value);
		}

		private static void onIsEditorRootChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if ((bool)e.NewValue)
				d.SetValue(EditorRootProperty, d);
			else
				d.ClearValue(EditorRootProperty);
		}

		private static readonly DependencyProperty EditorRootProperty = DependencyProperty.RegisterAttached("EditorRoot", typeof(DependencyObject), typeof(EditionElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		/// <summary>
		/// The nearest editor root above obj; an element under no root is its own root.
		/// </summary>
		public static DependencyObject GetEditorRoot(DependencyObject obj)
		{
			if (obj == null)
				return null;
			return (DependencyObject)obj.GetValue(EditorRootProperty) ?? obj;
		}
		#endregion

		#region Edited Cell
		public static readonly DependencyProperty EditedCellProperty = DependencyProperty.RegisterAttached("EditedCell", typeof(EditedCell), typeof(EditionElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static EditedCell GetEditedCell(object obj)
		{
			var d = obj as DependencyObject;
			return d == null ? null : (EditedCell)d.GetValue(EditedCellProperty);
		}

		public static void SetEditedCell(DependencyObject obj, EditedCell value)
		{
			obj.SetValue(EditedCellProperty, value);
		}

		/// <summary>
		/// Sets the edited cell on the editor root of sender, so every view under it sees it.
		/// </summary>
		public static void SetEditedCellFor(object sender, EditedCell value)
		{
			SetEditedCell(GetEditorRoot((DependencyObject)sender), value);
		}

		/// <summary>
		/// The mode of the cell being edited; Enter when none is.
		/// </summary>
		public static EditionMode GetMode(DependencyObject obj)
		{
			var editedCell = GetEditedCell(obj);
			return editedCell == null ? EditionMode.Enter : editedCell.Mode;
		}
		#endregion

		#region End Mode
		public static readonly DependencyProperty IsInEndModeProperty = DependencyProperty.RegisterAttached("IsInEndMode", typeof(bool), typeof(EditionElement), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

		public static bool GetIsInEndMode(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsInEndModeProperty);
		}

		public static void SetIsInEndMode(DependencyObject obj, bool value)
		{
			obj.SetValue(IsInEndModeProperty, value);
		}

		public static void SetIsEndModeFor(DependencyObject obj, bool value)
		{
			SetIsInEndMode(GetEditorRoot(obj), value);
		}
		#endregion

		#region Last Executed Command
		public static readonly DependencyProperty LastExecutedCommandProperty = DependencyProperty.RegisterAttached("LastExecutedCommand", typeof(ExecutedCommand), typeof(EditionElement), new UIPropertyMetadata(null));

		internal static ExecutedCommand GetLastExecutedCommand(DependencyObject obj)
		{
			return (ExecutedCommand)obj.GetValue(LastExecutedCommandProperty);
		}

		internal static void SetLastExecutedCommand(DependencyObject obj, ExecutedCommand value)
		{
			obj.SetValue(LastExecutedCommandProperty, value);
		}
		#endregion

		#region Hover Cell
		/// <summary>
		/// The cell under the mouse, null when none; comment pop-ups follow it.
		/// </summary>
		public static readonly DependencyProperty HoverCellProperty = DependencyProperty.RegisterAttached("HoverCell", typeof(Cell), typeof(EditionElement), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

		public static Cell GetHoverCell(DependencyObject obj)
		{
			return (Cell)obj.GetValue(HoverCellProperty);
		}

		public static void SetHoverCell(DependencyObject obj, Cell value)
		{
			obj.SetValue(HoverCellProperty, value);
		}
		#endregion
	}
}
