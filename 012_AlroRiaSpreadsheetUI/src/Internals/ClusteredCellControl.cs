/*
 * Abstract CellControl subtype that adds nothing but a protected parameterless constructor.
 */
namespace AlroRia.Spreadsheet.UI.Internals
{
    internal abstract class ClusteredCellControl : CellControl
    {
        protected ClusteredCellControl()
        {
        }
    }
}
