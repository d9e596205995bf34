/*
 * Exposes engineering spreadsheet functions: Bessel functions passed on to BesselFunctions, base
 * conversions, unit conversion, error functions and complex arithmetic. Base conversions parse and
 * format through Base.Base2, Base8 and Base16 and treat ten digits as a two's-complement word: 10
 * bits for binary, 30 for octal and 40 for hex. Negative values are wrapped into that word before
 * formatting and unwrapped after parsing. Depending on the method, out-of-range input is either
 * returned as an Errors value or thrown as ErrorException. Complex functions use DifferentSuffix
 * to refuse mixing i and j.
 */
using System;
using AlroRia.Spreadsheet.Extensibility;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.StandardAddIn.Statistics;

namespace AlroRia.Spreadsheet.AnalysisToolPak {

	[AddInFunctions]
	public static class EngineeringFunctions {
		public static object BesselI(double x, int n) {
			return BesselFunctions.BesselI(x, n);
		}
		public static object BesselJ(double x, int n) {
			return BesselFunctions.BesselJ(x, n);
		}
		public static object BesselK(double x, int i) {
			return BesselFunctions.BesselK(x, i);
		}
		public static object BesselY(double x, int n) {
			return BesselFunctions.BesselY(x, n);
		}
		public static double Bin2Dec(string number) {
			number = number.Trim();
			if (number.Length > 10)
				throw new ErrorException(Errors.NumError);
			long decimalValue = Base.Base2.Parse(number);
			// Input longer than ten digits is rejected. Results above 511 are read as ten-bit
			// two's complement, so "1111111111" (1023) becomes -1.
			if (decimalValue > 511)
				decimalValue = -1024 + decimalValue;
			Contract.Assert(decimalValue <= 511);
			Contract.Assert(decimalValue >= -512);
			return decimalValue;
		}
		public static object Bin2Hex(string number, [Optional(0.0)] double places) {
			number = number.Trim();
			if (number.Length > 10) 
				return Errors.NumError;
			long decimalValue = Base.Base2.Parse(number);
			if (decimalValue > 511)
				decimalValue = -1024 + decimalValue;
			if (decimalValue < 0)
				decimalValue = 0xffffffffff + 1 + decimalValue;
			if (decimalValue < 0)
				return Errors.NumError;
			if (decimalValue > 0xffffffffff)
				return Errors.NumError;
			return Base.Base16.GetValue(decimalValue, places);
		}
		public static object Bin2Oct(string number, [Optional(0.0)] double places) {
			long decimalValue = Base.Base2.Parse(number);
			if (decimalValue > 511)
				decimalValue = -1024 + decimalValue;
			if (decimalValue < 0)
				decimalValue = 0x3FFFFFFF + 1 + decimalValue;
			if (decimalValue < 0)
				return Errors.NumError;
			if (decimalValue > 0x3FFFFFFF)
				return Errors.NumError;
			return Base.Base8.GetValue(decimalValue, places);
		}
		public static object Convert([TreatNullsAsZero] double number, string from_unit, string to_unit) {
			var src = Units.GetUnit(from_unit);
			var dst = Units.GetUnit(to_unit);

			// If Units does not know either name, the result is #N/A; the source unit performs the
			// conversion itself.
			if (src == null || dst == null)
				return Errors.NaError;

			return src.ConvertTo(number, dst);
		}
		public static string Dec2Bin([TreatNullsAsZero] double number, [Optional(0.0)] double places) {
			// The cast truncates toward zero, so -3.7 becomes -3. Only -512 to 511 is allowed, and
			// negatives are stored as ten-bit two's complement, so -1 becomes 1023.
			long decimalValue = (long)number;
			if (decimalValue < -512 || decimalValue >= 512)
				throw new ErrorException(Errors.NumError);
			if (decimalValue < 0)
				decimalValue = 1024 + decimalValue;
			return Base.Base2.GetValue(decimalValue, places);
		}
		public static string Dec2Hex([TreatNullsAsZero] double number, [Optional(0.0)] double places) {
			long decimalValue = (long)number;
			if (decimalValue < 0)
				decimalValue = 0xffffffffff + 1 + decimalValue;
			// Values below -2^40 are still negative after wrapping and give #NUM!.
			if (decimalValue < 0)
				throw new ErrorException(Errors.NumError);
			if (decimalValue > 0xffffffffff)
				throw new ErrorException(Errors.NumError);
			return Base.Base16.GetValue(decimalValue, places);
		}
		public static string Dec2Oct([TreatNullsAsZero] double number, [Optional(0.0)] double places) {
			long decimalValue = (long)number;
			if (decimalValue < 0)
				decimalValue = 0x3FFFFFFF + 1 + decimalValue;
			if (decimalValue < 0)
				throw new ErrorException(Errors.NumError);
			if (decimalValue > 0x3FFFFFFF)
				throw new ErrorException(Errors.NumError);
			return Base.Base8.GetValue(decimalValue, places);
		}
		public static object Delta([TreatNullsAsZero] double number1, [Optional(0.0)]double number2) {
			// Uses exact floating-point equality, with no tolerance.
			if (number1 == number2)
				return 1;
			else
				return 0;
		}
		[AddInFunction(Name = "ERF.PRECISE")]
		public static object Erf_Precise(double lower_limit, [Optional(double.NaN)]double upper_limit) {
			return Erf(lower_limit, upper_limit);
		}
		public static object Erf(double lower_limit, [Optional(double.NaN)] double upper_limit) {
			double lowerLimit, upperLimit;
			// NaN marks a missing upper limit, so a single argument x integrates from 0 to x.
			if (double.IsNaN(upper_limit)) {
				lowerLimit = 0;
				upperLimit = lower_limit;
			}
			else {
				lowerLimit = lower_limit;
				upperLimit = upper_limit;
			}
			if (lowerLimit < 0 || upperLimit < 0)
				return Errors.NumError;
			return Statistician.ErrorFunction(upperLimit)
				- Statistician.ErrorFunction(lowerLimit);
		}
		[AddInFunction(Name = "ERFC.PRECISE")]
		public static object ErfC_precise(double x) {
			return ErfC(x);
		}
		public static object ErfC(double x) {
			if (x < 0)
				return Errors.NumError;
			return 1 - Statistician.ErrorFunction(x);
		}
		public static object GeStep(double number, [Optional(0.0)]double step) {
			if (number >= step)
				return 1;
			else
				return 0;
		}
		public static object Hex2Bin(string number, [Optional(0.0)] double places) {
			long decimalValue = Base.Base16.Parse(number);
			// Values at or above 0x8000000000 are negative 40-bit numbers: "FFFFFFFFFF" is -1,
			// which then becomes 1023, ten binary ones.
			if (decimalValue >= 0x8000000000)
				decimalValue = decimalValue - 0xffffffffff - 1;
			if (decimalValue < -512 || decimalValue > 511)
				return Errors.NumError;
			if (decimalValue < 0)
				decimalValue = 1024 + decimalValue;
			return Base.Base2.GetValue(decimalValue, places);
		}
		public static double Hex2Dec(string number, [Optional(0.0)] double places) {
			long decimalValue = Base.Base16.Parse(number);
			if (decimalValue >= 0x8000000000)
				decimalValue = decimalValue - 0xffffffffff - 1;
			return decimalValue;
		}
		public static object Hex2Oct(string number, [Optional(0.0)] double places) {
			long decimalValue = Base.Base16.Parse(number);
			if (decimalValue >= 0x8000000000)
				decimalValue = decimalValue - 0xffffffffff - 1;
			// Only -2^29 to 2^29-1 fits in ten octal digits.
			if (decimalValue < -0x20000000 || decimalValue > 0x1FFFFFFF)
				return Errors.NumError;
			if (decimalValue < 0)
				decimalValue = 0x3FFFFFFF + 1 + decimalValue;
			if (decimalValue < 0)
				return Errors.NumError;
			if (decimalValue > 0x3FFFFFFF)
				return Errors.NumError;
			return Base.Base8.GetValue(decimalValue, places);
		}
		public static object ImAbs(Complex inumber) {
			return inumber.Module;
		}
		public static object Imaginary(Complex inumber) {
			return inumber.Imaginary;
		}
		public static object ImArgument(Complex inumber) {
			return inumber.Theta;
		}
		public static object ImCos(Complex inumber) {
			return ComplexMath.Cosine(inumber);
		}
		public static object ImDiv(Complex inumber1, Complex inumber2) {
			if (DifferentSuffix(inumber1, inumber2))
				return Errors.NumError;
			// A zero divisor gives #NUM! before any division.
			if (inumber2.Module == 0)
				return Errors.NumError;
			return inumber1 / inumber2;
		}
		public static object ImExp(Complex inumber) {
			return ComplexMath.Exp(inumber);
		}
		public static object ImLog10(Complex inumber) {
			var power = ComplexMath.Ln(inumber);
			// Math.Log(e, 10) is log10(e), so scaling ln(z) by it yields log10(z); ImLog2 does the
			// same with base 2.
			var log = Math.Log(Math.E, 10);
			power *= log;
			return power;
		}
		public static object ImLog2(Complex inumber) {
			var power = ComplexMath.Ln(inumber);
			var log = Math.Log(Math.E, 2);
			power *= log;
			return power;
		}
		public static object ImPower(Complex inumber, double number) {
			return ComplexMath.Pow(inumber, number);
		}
		public static object ImProduct(Complex inumber1, Complex inumber2) {
			if (DifferentSuffix(inumber1, inumber2))
				return Errors.NumError;
			return inumber1 * inumber2;
		}
		private static bool DifferentSuffix(Complex z1, Complex z2) {
			// Suffixes conflict only when both imaginary parts are nonzero, so a purely real value
			// combines with either i or j.
			return z1.Suffix != z2.Suffix && z1.Imaginary != 0.0 && z2.Imaginary != 0.0;
		}
		public static object ImReal(Complex inumber) {
			return inumber.Real;
		}
		public static object ImSin(Complex inumber) {
			return ComplexMath.Sin(inumber);
		}
		public static object ImSqrt(Complex inumber) {
			return ComplexMath.Sqrt(inumber);
		}
		public static object ImSub(Complex inumber1, Complex inumber2) {
			if (DifferentSuffix(inumber1, inumber2))
				return Errors.NumError;
			return inumber1 - inumber2;
		}
		public static object ImSum(params Complex[] inumbers) {
			bool first = true;
			var result = new Complex();
			foreach (var inumber in inumbers) {
				// The first value seeds the result and its suffix; an empty list returns a default
				// Complex.
				if (first) {
					result = inumber;
					first = false;
				} else {
					if (DifferentSuffix(result, inumber))
						return Errors.NumError;
					result += inumber;
				}
			}
			return result;
		}
		public static object Oct2Bin(string number, [Optional(0.0)] double places) {
			// The value passes through decimal, so Dec2Bin's -512 to 511 check throws for values
			// that do not fit.
			var dec = Oct2Dec(number, places);
			var bin = Dec2Bin(dec, places);
			return bin;
		}
		public static double Oct2Dec(string number, [Optional(0.0)] double places) {
			long decimalValue = Base.Base8.Parse(number);
			// Ten octal digits form a 30-bit two's-complement word, so "7777777777" is -1.
			if (decimalValue >= 0x20000000)
				decimalValue = decimalValue - 0x3FFFFFFF - 1;
			return decimalValue;
		}
		public static string Oct2Hex(string number, [Optional(0.0)] double places) {
			var dec = Oct2Dec(number, places);
			var hex = Dec2Hex(dec, places);
			return hex;
		}
		public static object Complex(double real_num, double i_num, [Optional("i")] string suffix) {
			// Only a lowercase "i" or "j" is accepted; anything else gives #VALUE!.
			switch (suffix) {
			case "i":
			case "j":
				break;
			default:
				return Errors.ValueError;
			}
			return new Complex(real_num, i_num, suffix[0]);
		}
		public static object ImLn(Complex inumber) {
			return ComplexMath.Ln(inumber);
		}
		public static object ImConjugate(Complex inumber) {
			return inumber.Conjugate();
		}
	}
}
