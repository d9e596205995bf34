/*
 * Codes 1, 2 and 4–7; ADO is 7 here but 6 in ConnGrbitDbt, so don't cast between them.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum DataSourceType : ushort
    {
        DBT_ODBC = 1,
        DBT_DAO = 2,
        DBT_WEB = 4,
        DBT_OLEDB = 5,
        DBT_TXT = 6,
        DBT_ADO = 7,
    }
}
