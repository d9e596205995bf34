namespace AlroRia.Spreadsheet.StandardAddIn.Statistics
{
    using System;

    /// <summary>
    /// Brent's method: finds a root of a function between two bounds at which it has opposite
    /// signs, by inverse quadratic interpolation falling back to bisection.
    /// </summary>
    internal class BrentSolver
    {
        private const double Accuracy = 1e-12;

        private const int MaxIterations = 200;

        private readonly Func<double, double> _function;

        public BrentSolver(Func<double, double> function)
        {
            _function = function;
        }

        /// <summary>
        /// Throws ArgumentException when f(min) and f(max) have the same sign, and
        /// InvalidOperationException when no root is found within the iterations.
        /// </summary>
        public double Solve(double min, double max)
        {
            double a = min, b = max, fa = _function(a), fb = _function(b);
            if (fa == 0) return a;
            if (fb == 0) return b;
            if (Math.Sign(fa) == Math.Sign(fb))
                throw new ArgumentException("function values at the bounds must have opposite signs");

            double c = a, fc = fa, d = b - a, e = d;
            for (int i = 0; i < MaxIterations; i++)
            {
                // b is the best estimate so far and c the point that brackets the root with it.
                if (Math.Sign(fb) == Math.Sign(fc))
                {
                    c = a; fc = fa; d = e = b - a;
                }
                if (Math.Abs(fc) < Math.Abs(fb))
                {
                    a = b; b = c; c = a;
                    fa = fb; fb = fc; fc = fa;
                }

                double tol = 2 * double.Epsilon + 0.5 * Accuracy * Math.Max(1, Math.Abs(b));
                double m = 0.5 * (c - b);
                if (Math.Abs(m) <= tol || fb == 0)
                    return b;

                if (Math.Abs(e) < tol || Math.Abs(fa) <= Math.Abs(fb))
                {
                    d = e = m;
                }
                else
                {
                    double s = fb / fa, p, q;
                    if (a == c)
                    {
                        p = 2 * m * s;
                        q = 1 - s;
                    }
                    else
                    {
                        double r = fb / fc;
                        q = fa / fc;
                        p = s * (2 * m * q * (q - r) - (b - a) * (r - 1));
                        q = (q - 1) * (r - 1) * (s - 1);
                    }
                    if (p > 0) q = -q; else p = -p;
                    if (2 * p < Math.Min(3 * m * q - Math.Abs(tol * q), Math.Abs(e * q)))
                    {
                        e = d;
                        d = p / q;
                    }
                    else
                    {
                        d = e = m;
                    }
                }

                a = b; fa = fb;
                b += Math.Abs(d) > tol ? d : (m > 0 ? tol : -tol);
                fb = _function(b);
            }

            throw new InvalidOperationException("no root found");
        }
    }
}
