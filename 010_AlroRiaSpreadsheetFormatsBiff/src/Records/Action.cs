/*
 * A two-argument void delegate, matching System.Action<T1, T2> in shape.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal delegate void Action<T, T2>(T t, T2 t2);
}
