using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// Functions of a complex number; each result keeps its argument's suffix.
	/// </summary>
	internal static class ComplexMath {
		public static Complex Exp(Complex z) {
			double r = Math.Exp(z.Real);
			return new Complex(r * Math.Cos(z.Imaginary), r * Math.Sin(z.Imaginary), z.Suffix);
		}
		/// <summary>
		/// The principal logarithm, ln|z| + i arg z.
		/// </summary>
		public static Complex Ln(Complex z) {
			return new Complex(Math.Log(z.Module), z.Theta, z.Suffix);
		}
		/// <summary>
		/// The principal power, |z|^n (cos n arg z + i sin n arg z).
		/// </summary>
		public static Complex Pow(Complex z, double n) {
			double r = Math.Pow(z.Module, n);
			return new Complex(r * Math.Cos(n * z.Theta), r * Math.Sin(n * z.Theta), z.Suffix);
		}
		public static Complex Sqrt(Complex z) {
			return Pow(z, 0.5);
		}
		public static Complex Sin(Complex z) {
			return new Complex(Math.Sin(z.Real) * Math.Cosh(z.Imaginary), Math.Cos(z.Real) * Math.Sinh(z.Imaginary), z.Suffix);
		}
		public static Complex Cosine(Complex z) {
			return new Complex(Math.Cos(z.Real) * Math.Cosh(z.Imaginary), -Math.Sin(z.Real) * Math.Sinh(z.Imaginary), z.Suffix);
		}
	}
}
