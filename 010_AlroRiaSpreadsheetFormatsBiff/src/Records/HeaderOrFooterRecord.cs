/*
 * Base for header and footer records whose content is a single XLUnicodeString. Zero-length
 * content skips the read, and Write emits nothing when the string converts to null.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    abstract class HeaderOrFooterRecord : BiffRecord
    {
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            if(length > 0)
            {
                ast.Read(context.Reader);
            }
        }

        XLUnicodeString ast;

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            string s = (string)ast;
            if(s != null)
                ast.Write(context);
        }
        protected HeaderOrFooterRecord()
        {
        }
    }

}
