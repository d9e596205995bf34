/*
 * Hypergeometric distribution: the chance of drawing x successes in a sample of k taken without
 * replacement from a population of n that holds m successes. Point probabilities come from log
 * binomial coefficients. Both cumulative forms sum those point probabilities across the valid
 * range of x, either upward from the lower end or downward from the upper end. The domain bounds
 * also feed the base class's binary-search inverse.
 */
namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    /// <summary>
    /// The Hypergeometric distribution.
    /// </summary>
    internal class HyperGeometricDistribution : IntegerDistribution
    {
        private int _numberOfSuccesses;

        private int _populationSize;

        private int _sampleSize;

        /// <summary>
        /// Initializes a new instance of the HyperGeometricDistribution class.
        /// </summary>
        /// <param name="populationSize">n.</param>
        /// <param name="numberOfSuccesses">m.</param>
        /// <param name="sampleSize">k.</param>
        public HyperGeometricDistribution(int populationSize, int numberOfSuccesses, int sampleSize)
        {
            // The cross checks come first; the sign checks live in the property setters, which run
            // afterwards in the order shown.
            if (numberOfSuccesses > populationSize)
                throw new ArgumentOutOfRangeException("Number of success must be less or equal to population size");

            if (sampleSize > populationSize)
                throw new ArgumentOutOfRangeException("Sample must be less than or equal to population size");

            PopulationSize = populationSize;
            SampleSize = sampleSize;
            NumberOfSuccesses = numberOfSuccesses;
        }

        /// <summary>
        /// Gets or sets NumberOfSuccesses.
        /// </summary>
        public int NumberOfSuccesses
        {
            get { return _numberOfSuccesses; }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                _numberOfSuccesses = value;
            }
        }

        /// <summary>
        /// Gets or sets PopulationSize.
        /// </summary>
        public int PopulationSize
        {
            get { return _populationSize; }

            set
            {
                // Population must be at least 1, while the other two counts may be 0.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value");

                _populationSize = value;
            }
        }

        /// <summary>
        /// Gets or sets SampleSize.
        /// </summary>
        public int SampleSize
        {
            get { return _sampleSize; }

            set
            {
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value");

                _sampleSize = value;
            }
        }

        /// <summary>
        /// cumulative lower probability.
        /// </summary>
        /// <param name="x">the value x.</param>
        public override double CumulativeProbability(int x)
        {
            int n = PopulationSize;
            int m = NumberOfSuccesses;
            int k = SampleSize;

            // Example: n = 10, m = 4, k = 8 give a domain of 2 to 4, so x = 1 gives 0, x of 4 or
            // more gives 1, and x = 3 sums P(2) + P(3) = 6/45 + 24/45.
            int[] domain = getDomain(n, m, k);

            if (x < domain[0])
                return 0;

            if (x >= domain[1])
                return 1;

            return innerCumulativeProbability(domain[0], x, 1, n, m, k);
        }

        private static int[] getDomain(int n, int m, int k)
        {
            return new[] { GetLowerDomain(n, m, k), GetUpperDomain(m, k) };
        }

        protected override int DomainLowerBound(double p)
        {
            // The probability argument is unused; both bounds depend only on the three counts.
            return GetLowerDomain(PopulationSize, NumberOfSuccesses, SampleSize);
        }

        protected override int DomainUpperBound(double p)
        {
            // The argument order differs from GetUpperDomain's parameter names, but Math.Min gives
            // the same result either way.
            return GetUpperDomain(SampleSize, NumberOfSuccesses);
        }

        private static int GetLowerDomain(int n, int m, int k)
        {
            // At least m - (n - k) successes must appear, because only n - k failures exist to
            // fill the sample; n = 10, m = 4, k = 8 gives 2.
            return Math.Max(0, m - (n - k));
        }

        private static int GetUpperDomain(int m, int k)
        {
            return Math.Min(k, m);
        }

        public override double Probability(int x)
        {
            double result;
            int n = PopulationSize;
            int m = NumberOfSuccesses;
            int k = SampleSize;

            int[] domain = getDomain(n, m, k);
            if (x < domain[0] || x > domain[1])
            {
                result = 0;
            }
            else
            {
                result = probability(n, m, k, x);
            }

            return result;
        }

        private static double probability(int n, int m, int k, int x)
        {
            // Computes C(m, x) C(n - m, k - x) / C(n, k) in log space and exponentiates once, so
            // the large coefficients never appear as raw values.
            return Math.Exp(Statistician.BinomialCoefficientLog(m, x)
                     + Statistician.BinomialCoefficientLog(n - m, k - x)
                     - Statistician.BinomialCoefficientLog(n, k));
        }

        /// <summary>
        /// Cumulative Hypergeometric probability by Upper.
        /// </summary>
        /// <param name="x">the value x.</param>
        public double UpperCumulativeProbability(int x)
        {
            double result;
            int n = PopulationSize;
            int m = NumberOfSuccesses;
            int k = SampleSize;

            int[] domain = getDomain(n, m, k);
            // Below the domain every outcome is at least x, so the result is 1; above the domain
            // no outcome reaches x, so it is 0.
            if (x < domain[0])
            {
                result = 1;
            }
            else if (x > domain[1])
            {
                result = 0;
            }
            else
            {
                // Sums downward from the upper bound to x, giving P(X >= x) with x included; in
                // the example above, x = 3 gives 24/45 + 15/45.
                result = innerCumulativeProbability(domain[1], x, -1, n, m, k);
            }

            return result;
        }

        /// <summary>
        /// Adds P(x0), then steps by dx until x1 is reached; callers pass an x1 inside the domain
        /// on the side dx moves toward.
        /// </summary>
        private double innerCumulativeProbability(int x0, int x1, int dx, int n, int m, int k)
        {
            double result = probability(n, m, k, x0);
            while (x0 != x1)
            {
                x0 += dx;
                result += probability(n, m, k, x0);
            }

            return result;
        }
    }
}
