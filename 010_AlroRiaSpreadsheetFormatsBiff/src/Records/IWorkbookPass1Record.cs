/*
 * Records that update a shared BiffReaderWorkbookContext through Apply; same signature as
 * IWorkbookPass2Record.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal interface IWorkbookPass1Record
    {
        void Apply(BiffReaderWorkbookContext context);
    }
}
