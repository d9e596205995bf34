/*
 * Converts amounts between euro-area legacy currencies by dividing by the source's fixed per-euro
 * rate and multiplying by the target's rate. Without full precision, the result is rounded to the
 * target's local decimal places. With full precision and a given triangulation precision, the
 * intermediate euro amount is rounded instead, and the final result is left unrounded.
 */
using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	internal static class EuroHelper {

		const int MaxPrecision = 16384;
		const int MinPrecision = 3;

		struct EuropeanCurrency {
			private readonly string _code;
			public EuropeanCurrency(string code) {
				_code = code;
			}

			/// <summary>
			/// Gives units of this currency per euro; an unknown code throws NotSupportedException,
			/// so EuroConvert fails before any arithmetic.
			/// </summary>
			public double EuroValue {
				get {
					switch (_code) {
					case "ATS":
						return 13.7603;
					case "BEF":
						return 40.3399;
					case "CYP":
						return 0.585274;
					case "DEM":
						return 1.95583;
					case "ESP":
						return 166.386;
					case "EUR":
						return 1;
					case "FIM":
						return 5.94573;
					case "FRF":
						return 6.55957;
					case "GRD":
						return 340.750;
					case "IEP":
						return 0.787564;
					case "ITL":
						return 1936.27;
					case "LUF":
						return 40.3399;
					case "MTL":
						return 0.4293;
					case "NLG":
						return 2.20371;
					case "PTE":
						return 200.482;
					case "SIT":
						return 239.640;
					case "SKK":
						return 30.126;
					default:
						throw new NotSupportedException();
					}
				}
			}

			/// <summary>
			/// Decimal places used when rounding the result; unknown codes throw.
			/// </summary>
			public int LocalRounding {
				get {
					switch (_code) {
					case "BEF":
						return 0;
					case "LUF":
						return 0;
					case "DEM":
						return 2;
					case "ESP":
						return 0;
					case "FRF":
						return 2;
					case "IEP":
						return 2;
					case "ITL":
						return 0;
					case "NLG":
						return 2;
					case "ATS":
						return 2;
					case "PTE":
						return 0;
					case "FIM":
						return 2;
					case "GRD":
						return 0;
					case "SIT":
						return 2;
					case "EUR":
						return 2;
					case "CYP":
						return 2;
					case "MTL":
						return 2;
					case "SKK":
						return 2;
					default:
						throw new NotSupportedException();
					}
				}
			}
		}

		/// <summary>
		/// Drops the fraction toward zero.
		/// </summary>
		static private double Truncate(double value) {
			return value >= 0 ? Math.Floor(value) : -Math.Floor(-value);
		}

		static public double EuroConvert(double Number, string Source, string Target, bool Full_Precision, int Triangulation_precision) {
			var euroSource = new EuropeanCurrency(Source);
			var euroTarget = new EuropeanCurrency(Target);
			double vsource = euroSource.EuroValue;
			double vtarget = euroTarget.EuroValue;
			if (vsource >= 0 && vtarget >= 0) {
				double interim;
				interim = Number / vsource;
				// int.MinValue marks an absent triangulation precision; a given precision must lie
				// between 3 and 16384, or #VALUE! is thrown.
				if (Full_Precision && Triangulation_precision != int.MinValue) {
					var tp = Triangulation_precision;
					if (tp < MinPrecision || tp > MaxPrecision)
						throw new ErrorException(Errors.ValueError);
					var shift = Math.Pow(10, tp);
					// Rounds half away from zero at tp decimals: the magnitude is shifted, 0.5 is
					// added, the value is truncated and shifted back, and then the sign is
					// restored.
					interim = Math.Sign(interim) * Truncate(Math.Abs(interim) * shift + 0.5) / shift;
				}
				interim *= vtarget;
				if (!Full_Precision) {
					int Rounding = euroTarget.LocalRounding;
					var shift = Math.Pow(10, Rounding);
					// Example: 10 EUR to ITL gives 19362.7, and ITL's 0 decimal places round it to
					// 19363.
					interim = Math.Sign(interim) * Truncate(Math.Abs(interim) * shift + 0.5) / shift;
				}
				return interim;
			} else {
				throw new ErrorException(Errors.ValueError);
			}
		}

	}

}
