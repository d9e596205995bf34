/*
 * Flattens a mixed argument list into one lazily produced record sequence. Each argument may be a
 * single record, a sequence of records, or a sequence of objects flattened recursively by the same
 * rules. Nothing is examined until the result is enumerated, so an argument of any other type
 * throws only then.
 */
namespace AlroRia.Spreadsheet.Formats.Biff
{
    using System.Collections;
    using System.Collections.Generic;
    using AlroRia.Spreadsheet.Formats.Biff.Records;

    /// <summary>
    /// We do these Enumerables because this is more efficient than System.Linq.Enumerable.Concat
    /// </summary>
    class Sequencer
    {
        protected static IEnumerable<BiffRecord> Concat(params object[] objects)
        {
            return Concat_(objects);
        }

        private static IEnumerable<BiffRecord> Concat_(IEnumerable<object> objects)
        {
            foreach (var o in objects)
            {
                if (o is BiffRecord)
                {
                    System.Diagnostics.Contracts.Contract.Assert(!(o is IgnoredBiffRecord));
                    yield return (BiffRecord)o;
                }
                else if (o is IEnumerable<BiffRecord>)
                {
                    IEnumerable<BiffRecord> records = (IEnumerable<BiffRecord>)o;
                    foreach (BiffRecord r in records)
                    {
                        yield return r;
                    }
                }
                else if (o is IEnumerable<object>)
                {
                    // Nested object sequences recurse, so lists of lists of records flatten to any
                    // depth in their given order.
                    IEnumerable<object> records = (IEnumerable<object>)o;
                    foreach (BiffRecord r in Sequencer.Concat_(records))
                    {
                        yield return r;
                    }
                }
                else
                {
                    System.Diagnostics.Contracts.Contract.Assert(false, o.GetType().FullName);
                    throw new System.NotSupportedException();
                }
            }
        }
    }
}
