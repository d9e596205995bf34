/*
 * The ref first argument lets the callee replace the caller's variable, unlike Action.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal delegate void MyAction<A, B>(ref A a, B b);
}
