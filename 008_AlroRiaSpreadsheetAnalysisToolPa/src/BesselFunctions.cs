using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// Bessel functions of integer order from their integral forms, by Simpson's rule. A
	/// negative order, or x &lt;= 0 for K and Y, gives #NUM!.
	/// </summary>
	internal static class BesselFunctions {
		public static object BesselJ(double x, int n) {
			if (n < 0) return Errors.NumError;
			return Integrate(t => Math.Cos(n * t - x * Math.Sin(t)), 0, Math.PI) / Math.PI;
		}
		public static object BesselI(double x, int n) {
			if (n < 0) return Errors.NumError;
			return Integrate(t => Math.Exp(x * Math.Cos(t)) * Math.Cos(n * t), 0, Math.PI) / Math.PI;
		}
		public static object BesselK(double x, int n) {
			if (n < 0 || x <= 0) return Errors.NumError;
			return Integrate(t => Math.Exp(-x * Math.Cosh(t)) * Math.Cosh(n * t), 0, TailEnd(x, n));
		}
		public static object BesselY(double x, int n) {
			if (n < 0 || x <= 0) return Errors.NumError;
			double sign = n % 2 == 0 ? 1 : -1;
			return (Integrate(t => Math.Sin(x * Math.Sin(t) - n * t), 0, Math.PI)
				- Integrate(t => (Math.Exp(n * t) + sign * Math.Exp(-n * t)) * Math.Exp(-x * Math.Sinh(t)), 0, TailEnd(x, n))) / Math.PI;
		}
		/// <summary>
		/// Where e^(n t - x sinh t) has fallen below e^-50, so the rest of the integral is nil.
		/// </summary>
		private static double TailEnd(double x, int n) {
			double t = 1;
			while (x * Math.Sinh(t) - n * t < 50)
				t += 0.5;
			return t;
		}
		private static double Integrate(Func<double, double> f, double a, double b) {
			const int steps = 4000;
			double h = (b - a) / steps;
			double sum = f(a) + f(b);
			for (int i = 1; i < steps; i++)
				sum += f(a + i * h) * (i % 2 == 1 ? 4 : 2);
			return sum * h / 3;
		}
	}
}
