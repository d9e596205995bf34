namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    /// <summary>
    /// The chi-squared distribution with a given number of degrees of freedom.
    /// </summary>
    internal class ChiSquaredDistribution : Distribution
    {
        private readonly double _degreesOfFreedom;

        public ChiSquaredDistribution(double degreesOfFreedom)
        {
            _degreesOfFreedom = degreesOfFreedom;
        }

        /// <summary>
        /// P(X &lt;= x) = P(k/2, x/2), the regularized lower incomplete gamma function.
        /// </summary>
        public override double CumulativeProbability(double x)
        {
            return Statistician.RegularizedGammaP(_degreesOfFreedom / 2, x / 2);
        }
    }
}
