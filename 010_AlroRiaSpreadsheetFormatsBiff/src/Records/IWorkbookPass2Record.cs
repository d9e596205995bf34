/*
 * Same shape as IWorkbookPass1Record, so only the implemented interface tells the two apart.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal interface IWorkbookPass2Record
    {
        void Apply(BiffReaderWorkbookContext context);
    }
}
