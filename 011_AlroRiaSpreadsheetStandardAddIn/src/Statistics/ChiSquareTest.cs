/*
 * Computes Pearson's chi-square statistic for observed counts against expected counts and turns it
 * into an upper-tail probability with ChiSquaredDistribution. ChiSquare checks its inputs through
 * IsValid and throws ArgumentException when they fail. Test calls ChiSquare, so the same checks
 * apply there.
 */
namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    internal class ChiSquareTest
    {
        public double ChiSquare(double[] expected, double[] actual)
        {
            double sum = 0;

            if (!IsValid(expected, actual))
                throw new ArgumentException("not positive and negative");

            for (int i = 0; i < actual.Length; i++)
            {
                double x = actual[i] - expected[i];
                // Example: expected {10, 10} and actual {12, 8} give 4/10 + 4/10 = 0.8.
                sum += (x * x) / expected[i];
            }

            return sum;
        }

        public static bool IsValid(double[] expected, double[] actual)
        {
            // Needs at least two categories and arrays of equal length; expected values must be
            // strictly positive because they are divisors, while actual values may be zero.
            if (expected.Length < 2 || expected.Length != actual.Length)
                return false;

            return isPositive(expected) && isNonNegative(actual);
        }

        public double Test(double[] expected, double[] actual)
        {
            // Default degrees of freedom is the category count minus one, so two categories give
            // 1.
            return Test(expected, actual, expected.Length - 1);
        }

        public double Test(double[] expected, double[] actual, double degreeOfFreedom)
        {
            var distribution = new ChiSquaredDistribution(degreeOfFreedom);
            // Returns the upper-tail probability 1 - F(statistic); with the example above, that is
            // 1 - F(0.8) for 1 degree of freedom.
            return 1 - distribution.CumulativeProbability(ChiSquare(expected, actual));
        }

        private static bool isPositive(double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] <= 0)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool isNonNegative(double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
