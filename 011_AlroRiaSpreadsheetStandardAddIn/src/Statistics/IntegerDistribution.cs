/*
 * Base class for discrete distributions. Subclasses supply point and cumulative probabilities over
 * integers plus the domain bounds. This class adapts double arguments and provides an inverse
 * cumulative search. The double CumulativeProbability floors its argument, Probability(double)
 * gives 0 off the integers, and InverseCumulativeProbability binary-searches between the subclass
 * bounds using the integer cumulative function.
 */
namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    /// <summary>
    /// Provides model for common discrete statistical distribution probabilit.
    /// </summary>
    internal abstract class IntegerDistribution : Distribution
    {
        /// <summary>
        /// return probability by P(X &lt;= x)
        /// </summary>
        /// <param name="x">the value x.</param>
        /// <returns>P(X &lt;= x).</returns>
        public abstract double CumulativeProbability(int x);

        public override double CumulativeProbability(double x)
        {
            // Flooring makes 2.7 act as 2 and -0.5 act as -1.
            return CumulativeProbability((int)Math.Floor(x));
        }

        /// <summary>
        /// assume continuous
        /// </summary>
        /// <param name="probability">probability value</param>
        /// <returns>inverse cumulative</returns>
        public virtual int InverseCumulativeProbability(double probability)
        {
            // A probability outside 0 to 1 throws before any search.
            CheckValidProperty(probability);
            int low = DomainLowerBound(probability);
            int up = DomainUpperBound(probability);
            double cumulative;
            // Example with the hypergeometric n = 10, m = 4, k = 8 and p = 0.5: the bounds are 2
            // and 4; mid 3 has F = 0.667 > 0.5, so up becomes 3; mid 2 has F = 0.133, so low
            // becomes 3 and the loop ends.
            while (low < up)
            {
                int mid = low + ((up - low) >> 1);
                cumulative = CumulativeProbability(mid);
                if (cumulative > probability)
                {
                    if (mid == up)
                    {
                        up--;
                    }
                    else
                    {
                        up = mid;
                    }
                }
                else
                {
                    if (mid == low)
                    {
                        low++;
                    }
                    else
                    {
                        low = mid;
                    }
                }
            }

            cumulative = CumulativeProbability(low);
            // Steps down until the cumulative no longer exceeds p, so the example returns 2, the
            // largest x reached with F(x) <= p.
            while (cumulative > probability)
            {
                low--;
                cumulative = CumulativeProbability(low);
            }

            return low;
        }

        protected abstract int DomainLowerBound(double p);

        protected abstract int DomainUpperBound(double p);

        /// <summary>
        /// return the probability of P(X = x).
        /// </summary>
        /// <param name="x">the value x.</param>
        /// <returns>P(X = x).</returns>
        public abstract double Probability(int x);

        public double Probability(double x)
        {
            double integerPart = Math.Floor(x);
            // Only whole-number arguments carry probability; 3.0 gives P(3), while 3.5 gives 0.
            if (integerPart == x)
            {
                return Probability((int)x);
            }

            return 0;
        }
    }
}
