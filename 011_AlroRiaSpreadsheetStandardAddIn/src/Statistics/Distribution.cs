namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    /// <summary>
    /// Provides model for common statistical distribution probability.
    /// </summary>
    internal abstract class Distribution
    {
        /// <summary>
        /// Cumulative the probability of x.
        /// </summary>
        /// <param name="x">the value x.</param>
        /// <returns>P(X &lt;= x) = F(x).</returns>
        public abstract double CumulativeProbability(double x);

        /// <summary>
        /// Tests if probabilty is between 0 and 1 inclusive.
        /// </summary>
        /// <param name="probability">the value to tests.</param>
        /// <returns>true if probability is between 0 and 1 inclusive.</returns>
        public static bool IsValidProbabilty(double probability)
        {
            // Both ends are included, so 0 and 1 are valid probabilities.
            return 0 <= probability && probability <= 1;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for any value outside [0, 1].
        /// </summary>
        protected static void CheckValidProperty(double probability)
        {
            if (!IsValidProbabilty(probability))
                throw new ArgumentOutOfRangeException("probability");
        }

        /// <summary>
        /// Cumulative the probability of X in (x1, x2].
        /// </summary>
        /// <param name="x1">the value x1.</param>
        /// <param name="x2">the value x2.</param>
        /// <returns>P(x1 &lt; X &lt;= x2) = F(x2) - F(x1).</returns>
        public double CumulativeProbability(double x1, double x2)
        {
            // The left end is excluded. If x1 > x2, the result is zero or negative.
            return CumulativeProbability(x2) - CumulativeProbability(x1);
        }
    }
}
