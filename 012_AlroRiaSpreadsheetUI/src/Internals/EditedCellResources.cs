namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Ends the edit of a cell.
	/// </summary>
	internal static class EditedCellResources
	{
		/// <summary>
		/// Cancel drops the text; the other types write it into the cell.
		/// </summary>
		internal static void StopEditing(CommitType commitType, EditedCell editedCell)
		{
			if (commitType != CommitType.Cancel)
				editedCell.Commit(editedCell.Text);
		}
	}
}
