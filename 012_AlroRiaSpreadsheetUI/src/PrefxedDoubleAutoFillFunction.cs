/*
 * Produces autofill values as a prefix followed by a number that continues a series.
 */
namespace AlroRia.Spreadsheet.UI
{
    class PrefxedDoubleAutoFillFunction
    {
        string Prefix;

        double BaseValue;
        double increment;

        public PrefxedDoubleAutoFillFunction(string prefix, double firstValue, double lastValue, int length)
        {
            Prefix = prefix;
            BaseValue = lastValue;

            // Example: firstValue 1, lastValue 3 and length 3 give an increment of 1. A length of
            // 0 or 1 gives a step of 1.
            if (length > 1) increment = (lastValue - firstValue) / (length - 1);
            else increment = 1;
        }

        public object GetValue(int index)
        {
            // prefix + value
            return Prefix + (BaseValue + (index * increment));
        }
    }
}
