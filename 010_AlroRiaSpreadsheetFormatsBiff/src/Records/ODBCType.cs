/*
 * ushort codes with SQL_TYPE_NULL as 0; SQL_BIT 0xFFF9 and SQL_BINARY 0xFFFE read as -7 and -2 in
 * signed 16-bit form.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal enum ODBCType : ushort
    {
        SQL_TYPE_NULL = 0x0000,
        SQL_CHAR = 0x0001,
        SQL_DECIMAL = 0x0003,
        SQL_INTEGER = 0x0004,
        SQL_SMALLINT = 0x0005,
        SQL_FLOAT = 0x0006,
        SQL_REAL = 0x0007,
        SQL_DOUBLE = 0x0008,
        SQL_TIMESTAMP = 0x000b,
        SQL_VARCHAR = 0x000c,
        SQL_BIT = 0xFFF9,
        SQL_BINARY = 0xFFFE
    }
}
