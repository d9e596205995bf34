/*
 * Declares an internal record writer class whose only member is a parameterless constructor.
 */
using AlroRia.Spreadsheet.Formats.Biff.Records;
namespace AlroRia.Spreadsheet.Formats.Biff
{
	class BiffRecordWriter
	{
		public BiffRecordWriter()
		{
		}
	}
}
