/*
 * Says which dimension is meant, rows or columns.
 */
namespace AlroRia.Spreadsheet
{
	public enum RowOrColumn
	{
		Row,
		Column,
	}
}
