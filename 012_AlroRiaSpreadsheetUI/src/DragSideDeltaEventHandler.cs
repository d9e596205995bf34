/*
 * The handler type that DragSideDeltaEventArgs casts to when it calls a listener.
 */
namespace AlroRia.Spreadsheet.UI
{
	public delegate void DragSideDeltaEventHandler(object sender, DragSideDeltaEventArgs args);
}
