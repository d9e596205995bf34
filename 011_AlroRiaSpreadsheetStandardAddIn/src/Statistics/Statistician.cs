/*
 * Computes log-gamma, log binomial coefficients, the regularized lower incomplete gamma function
 * and the error function. GammaLog underlies the rest: BinomialCoefficientLog combines three of
 * its values, and RegularizedGammaP uses it in its prefix. ErrorFunction, like the chi-squared
 * distribution, is a single call to RegularizedGammaP.
 */
namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    internal static class Statistician
    {
        private static readonly double[] LanczosCoefficients =
        {
            0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313,
            -176.61502916214059, 12.507343278686905, -0.13857109526572012,
            9.9843695780195716e-6, 1.5056327351493116e-7
        };

        /// <summary>
        /// ln(Gamma(x)) for x &gt; 0 by the Lanczos approximation (g = 7).
        /// </summary>
        public static double GammaLog(double x)
        {
            // Reflection, Gamma(x)Gamma(1-x) = pi/sin(pi x), moves small or negative x above 0.5;
            // Abs gives ln|Gamma(x)|.
            if (x < 0.5)
                return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - GammaLog(1 - x);

            // The Lanczos sum yields Gamma(x+1), hence the shift.
            x -= 1;
            double a = LanczosCoefficients[0];
            double t = x + 7.5;
            for (int i = 1; i < LanczosCoefficients.Length; i++)
                a += LanczosCoefficients[i] / (x + i);

            return 0.5 * Math.Log(2 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(a);
        }

        /// <summary>
        /// ln C(n, k).
        /// </summary>
        public static double BinomialCoefficientLog(int n, int k)
        {
            // Example: n=5, k=2 gives ln 120 - ln 2 - ln 6 = ln 10.
            return GammaLog(n + 1) - GammaLog(k + 1) - GammaLog(n - k + 1);
        }

        /// <summary>
        /// The regularized lower incomplete gamma function P(a, x): a series below a + 1, a
        /// continued fraction above.
        /// </summary>
        public static double RegularizedGammaP(double a, double x)
        {
            // P(a, 0) is 0, and Math.Log(x) below needs x > 0.
            if (x <= 0)
                return 0;

            // x^a e^-x / Gamma(a), built in logs so large a or x don't overflow.
            double prefix = Math.Exp(a * Math.Log(x) - x - GammaLog(a));
            if (x < a + 1)
            {
                double term = 1 / a, sum = term;
                // Stops once a term adds under 1e-16 of the sum, or after 1000 terms.
                for (int n = 1; n < 1000 && Math.Abs(term) > Math.Abs(sum) * 1e-16; n++)
                {
                    term *= x / (a + n);
                    sum += term;
                }
                return sum * prefix;
            }

            // Lentz's method for the continued fraction of Q(a, x).
            double b = x + 1 - a, c = 1 / 1e-300, d = 1 / b, h = d;
            for (int i = 1; i < 1000; i++)
            {
                double an = -i * (i - a);
                b += 2;
                d = an * d + b;
                // The 1e-300 floors keep Lentz's method from dividing by zero.
                if (Math.Abs(d) < 1e-300) d = 1e-300;
                c = b + an / c;
                if (Math.Abs(c) < 1e-300) c = 1e-300;
                d = 1 / d;
                double delta = d * c;
                h *= delta;
                if (Math.Abs(delta - 1) < 1e-16)
                    break;
            }
            // h is Q(a, x), so P = 1 - prefix times h.
            return 1 - prefix * h;
        }

        /// <summary>
        /// erf(x) = P(1/2, x^2), negative for negative x.
        /// </summary>
        public static double ErrorFunction(double x)
        {
            double p = RegularizedGammaP(0.5, x * x);
            return x < 0 ? -p : p;
        }
    }
}
