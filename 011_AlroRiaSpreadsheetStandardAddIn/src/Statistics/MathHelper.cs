namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    internal static class MathHelper
    {
        /// <summary>
        /// (1 + x)^y.
        /// </summary>
        public static double XPlus1PowerY(double x, double y)
        {
            return Math.Exp(y * Log1P(x));
        }

        /// <summary>
        /// (1 + x)^y - 1, kept accurate for rates near zero where the plain form loses the digits
        /// that matter.
        /// </summary>
        public static double XPlus1PowerYMinus1(double x, double y)
        {
            double u = y * Log1P(x);
            if (Math.Abs(u) < 1e-5)
                return u + u * u / 2 + u * u * u / 6;

            return Math.Exp(u) - 1;
        }

        /// <summary>
        /// ln(1 + x); the ratio corrects the rounding of 1 + x.
        /// </summary>
        private static double Log1P(double x)
        {
            double w = 1 + x;
            if (w == 1)
                return x;

            return Math.Log(w) * x / (w - 1);
        }
    }
}
