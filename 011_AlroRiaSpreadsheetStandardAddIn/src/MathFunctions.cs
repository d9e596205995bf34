/*
 * Sum adds its arguments one at a time onto a running total, so the floating-point rounding
 * follows argument order.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.StandardAddIn
{
    [AddInFunctions]
    public static class MathFunctions
    {
        /// <summary>
        /// No arguments give 0.
        /// </summary>
        public static double Sum([TreatNullsAsZero]params double[] number)
        {
            double sum = 0;
            foreach (double d in number)
                sum += d;

            return sum;
        }
    }
}
