/*
 * Computes worksheet financial functions: treasury bill prices and yields, accrued interest,
 * depreciation, coupon-date queries, cumulative loan interest and principal, bond price, yield and
 * duration (including odd first and last periods), fractional-dollar conversion, and NPV and IRR
 * for irregular cash flows. Each function checks its inputs first and reports failure either by
 * returning an Errors value through an object result or by throwing ErrorException from
 * double-returning methods. Day counts come from a DateBasis selected by the basis argument, and
 * coupon dates come from ActualActualBasis.CoupCd. Price combines CoupDayBS, CoupDaysNC, CoupDays
 * and COUPNUM, and Yield, OddFYield and XIrr each pass SolverUtils.Solve a local closure whose
 * root is the answer.
 */
using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.AnalysisToolPak
{
	using Extensibility;
	using StandardAddIn;
	using AlroRia.Spreadsheet.StandardAddIn.Statistics;

	/// <summary>
	/// Throughout, (int)frequency is used as coupon periods per year, and 12 / (int)frequency as
	/// the number of months between coupon dates.
	/// </summary>
	[AddInFunctions]
	[AllowDoubleToEnumConversion]
	[AllowStringToDateTimeConversion]
	public static class FinancialFunctions
	{
		/// <summary>
		/// Every argument is forwarded unchanged to EuroHelper, including the int.MinValue default
		/// when Triangulation_precision is omitted.
		/// </summary>
		public static double EuroConvert(
			double Number,
			string Source,
			string Target,
			[Optional(false)]
			bool Full_Precision,
			[Optional(int.MinValue)]
			int Triangulation_precision)
		{
			return EuroHelper.EuroConvert(Number, Source, Target, Full_Precision, Triangulation_precision);
		}

		/// <summary>
		/// Returns the price per 100 face value on a 360-day discount basis. For example, 90 days
		/// at a 0.09 discount gives 100 * (1 - 0.09 * 90 / 360) = 97.75. Settlement after maturity,
		/// a negative discount, or more than 365 days throws NumError, and TotalDays keeps any
		/// time-of-day fraction.
		/// </summary>
		public static double TBillPrice(DateTime settlement, DateTime maturity, double discount)
		{
			double num;

			double dis = (maturity - settlement).TotalDays;

			if (settlement > maturity || discount < 0 || dis > 365)
				throw new ErrorException(Errors.NumError);

			num = 100 * (1 - discount * dis/360);

			return num;
		}

		/// <summary>
		/// Gives the bond-equivalent yield 365 * d / (360 - d * days). For example, d = 0.09 over
		/// 90 days gives 32.85 / 351.9, about 0.0934. A zero denominator throws DivError instead of
		/// producing infinity.
		/// </summary>
		public static double TBilleQ(DateTime settlement, DateTime maturity, double discount)
		{
			double dis = (maturity-settlement).TotalDays;
			if (settlement > maturity || discount < 0 || dis > 365)
				throw new ErrorException(Errors.NumError);
			double mat = 360 - discount * dis;
			if (mat == 0) throw new ErrorException(Errors.DivError);
            return 365 * discount / mat;
		}

		/// <summary>
		/// Computes the yield from a price per 100 as (100 - pr) / pr scaled by 360 / days. For
		/// example, pr 98 over 90 days gives 2 / 98 * 4, about 0.0816. A same-day or reversed span
		/// is rejected here because dis &lt;= 0 fails.
		/// </summary>
		public static double TBillYield(DateTime settlement, DateTime maturity, double pr)
		{
			double num;

			double dis = (maturity - settlement).TotalDays;
			if (pr <= 0 || dis <= 0 || dis > 365) throw new ErrorException(Errors.NumError);

			num = ((100 - pr) / pr) * (360 / dis);
			return num;
		}

		/// <summary>
		/// Computes accrued interest as par * rate * year fraction under the chosen basis. For
		/// example, par 1000, rate 0.1 and half a year give 50. The frequency argument is only
		/// checked against the three allowed values.
		/// </summary>
		public static object AccrInt(DateTime issue,
									 DateTime first_interest, 
									 DateTime settlement, 
									 double rate, 
									 double par, 
									 Frequency freq, 
									 [Optional(0)]
									int basis,
									 [Optional(true)]
									bool calcMethod
									 )
		{

			// Rejects a non-positive rate or par, an unknown basis number, and an issue date on or
			// after settlement, before any basis object is built.
			if (rate <= 0 || par <= 0||!DateBasis.IsValidBasis(basis)) return Errors.NumError;
			if (issue>=settlement) return Errors.NumError;

			switch (freq)
			{
				case Frequency.Annual:
				case Frequency.SemiAnnual:
				case Frequency.Quarterly:
					break;
				default:
					return Errors.NumError;			
			}
			
			
			DateBasis b = DateBasis.GetBasis(basis);
			
			// These two values act only as a guard: a negative span or a non-positive year length
			// under the basis returns NumError.
			double dif = b.DayDifference(settlement, issue);
			double dInY = b.DaysInYear(settlement);
			if (dif < 0 || dInY <= 0) return Errors.NumError;
			
			// When settlement is past the first interest date and calcMethod is false, accrual is
			// counted from first_interest. In every other case it is counted from issue.
			if (settlement > first_interest)
			{
				if(!calcMethod)
					return par * rate * b.YearDifference(settlement, first_interest);
			}
			return par * rate * b.YearDifference(settlement, issue);
		}

		/// <summary>
		/// Computes accrued interest paid at maturity as par * rate * days / year length, with the
		/// year length taken at the issue date. For example, 1000 * 0.1 * 73 / 365 = 20. Equal
		/// issue and settlement dates are allowed and yield 0.
		/// </summary>
		public static object AccrIntM ( DateTime issue, 
										DateTime settlement, 
										double rate, 
										double par, 
										[Optional(0)]
										int basis
										)
		{
			if (!DateBasis.IsValidBasis(basis))
				return Errors.NumError;
			if (issue > settlement)
				return Errors.NumError;

			DateBasis db = DateBasis.GetBasis(basis);
			double dif = db.DayDifference(settlement, issue);
			double dInY = db.DaysInYear(issue);

			if (dif < 0 || dInY <= 0 || par <= 0 || rate <= 0) return Errors.NumError;

			return par * rate * dif / dInY;
		}

		/// <summary>
		/// Computes degressive depreciation for one period. A multiplier chosen from the asset life
		/// 1 / Rate scales the rate, and every depreciation amount is rounded to a whole number
		/// with Math.Round, which uses banker's rounding by default.
		/// </summary>
		public static object AMORDEGRC( double cost,
										DateTime Date_purchased,
										DateTime First_period,
										double Salvage,
										int Period,
										double Rate,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{

			if (Rate <= 0) return Errors.NumError;

			// Life bands: below 3 gives a multiplier of 1, from 3 up to 5 gives 1.5, 5 through 6
			// gives 2, and above 6 gives 2.5. For example, Rate 0.15 gives a life of about 6.67,
			// so the effective rate is 0.375.
			double one_rate = 1 / Rate;
			double mr;
			if (one_rate < 3)
			{
				mr = 1;
			}
			else if (one_rate < 5)
			{
				mr = 1.5;
			}
			else if(one_rate<=6)
			{
				mr = 2;
			}
			else
			{
				mr= 2.5;
			}

			Rate = mr*Rate;
			// The first amount is prorated by the year fraction from purchase to the end of the
			// first period, and it is taken off the cost before the loop runs. Period 0 therefore
			// returns this value.
			double diff = System.Math.Round( DateFunctions.YearFrac(Date_purchased,First_period,basis) * Rate * cost);


			cost -= diff;
			double alr = cost - Salvage;
			

			// Each pass depreciates the rounded rate times the remaining cost, while alr tracks
			// how much can still be depreciated above salvage.
			for (int i = 0; i < Period; i++)
			{
				diff = 	System.Math.Round (Rate * cost);
				alr -= diff;

				// Once the remaining amount would drop below salvage, the last requested period
				// returns half the remaining cost, rounded, and any earlier pass returns 0.
				if(alr < 0)
				{
					switch(Period - i)
					{
						case 0:
						case 1:
						return System.Math.Round(cost*0.5);
						default:

						return 0d;
					}
				}
				else
				{
					cost -= diff;
				}


			}


			return diff;
		}

		/// <summary>
		/// Computes linear depreciation for one period. apr is the full-year amount, diff is the
		/// prorated first period, and alr is the number of whole full periods that fit, truncated
		/// by the int cast.
		/// </summary>
		public static object AMORLINC(
										double cost,
										DateTime Date_purchased,
										DateTime First_period,
										double Salvage,
										int Period,
										double Rate,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{

			if (Rate < 0) return Errors.NumError;

			double apr = cost * Rate;
			double diff = DateFunctions.YearFrac(Date_purchased, First_period, basis) * apr;
			// For example, cost 2400, salvage 300, Rate 0.15 and a year fraction of 0.5 give apr
			// 360, diff 180 and alr = 1920 / 360, truncated to 5. Period 6 then returns the
			// remainder 2400 - 300 - 1800 - 180 = 120.
			int alr =(int) ((cost - Salvage - diff) / apr);
			

			// Period 0 returns the prorated amount, periods 1 through alr return the full amount,
			// period alr + 1 returns what is left above salvage, and any later period returns 0.
			if (Period == 0) return diff;
			if (Period <= alr) return apr;
			if (Period == alr + 1) return (cost - Salvage - apr * alr - diff);
			else return 0d;
		}

		/// <summary>
		/// Returns the days from the previous coupon date to settlement. The CoupCd call matches
		/// the one in CoupPCDImp.
		/// </summary>
		public static double CoupDayBS(
										DateTime settlement,
										DateTime maturity,
										Frequency frequency,
										[Optional( DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			DateBasis db = DateBasis.GetBasis(basis);			
			DateTime d = ActualActualBasis.CoupCd(settlement, maturity, frequency, true, false);
            // DayDifference(a, b) counts from b to a, so the previous coupon date minus settlement
            // is zero or negative and is negated here.
            return -db.DayDifference(d, settlement);
			
		}

		public static double CoupDays(DateTime settlement,
									  DateTime maturity,
									  Frequency frequency,
									  [Optional(DateBasisType.Nasd30360)]
									  DateBasisType basis
									  )
		{
			DateBasis db = DateBasis.GetBasis((int)basis);
			return db.CoupDays(settlement, maturity, frequency);
		}

		/// <summary>
		/// Returns the days from settlement to the next coupon. It first finds the previous coupon
		/// date, then the coupon date that follows it.
		/// </summary>
		public static double CoupDaysNC(
										DateTime settlement,
										DateTime maturity,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			
			DateBasis db = DateBasis.GetBasis(basis);
			if (settlement > maturity)
				throw new ErrorException(Errors.NumError);
			
			DateTime pcd = CoupPCDImp(settlement, maturity, frequency, basis);
			
			DateTime ncd = CoupNCDImp(pcd,maturity, frequency, basis);

			// Counted in days of the chosen basis.
			double diff = db.DayDifference(ncd, settlement);

			// Writes the intermediate dates and the result to the debug trace listeners, and it
			// does not affect the returned value.
			System.Diagnostics.Debug.WriteLine(pcd + " " + ncd + " " + diff);

            return diff;

		}

		/// <summary>
		/// Finds the next coupon date and converts it to the workbook's serial date number, so the
		/// result follows that workbook's date system.
		/// </summary>
		public static double CoupNCD([WorksheetContext] IWorksheet worksheet,
									 DateTime settlement,
									 DateTime maturity,
									 Frequency frequency,
									 [Optional(DateBasisType.Nasd30360)]
									 DateBasisType basis)
		{
			DateBasis db = DateBasis.GetBasis(basis);
			DateTime d = ActualActualBasis.CoupCd(settlement, maturity, frequency, true, true);
			return worksheet.Workbook.DateTimeToDouble(d); 
		}
		private static DateTime CoupNCDImp(
			DateTime settlement,
			DateTime maturity,
			Frequency frequency,
			[Optional(DateBasisType.Nasd30360)]
			DateBasisType basis)
		{
			DateBasis db = DateBasis.GetBasis(basis);
			DateTime d = ActualActualBasis.CoupCd(settlement, maturity, frequency, true, true);
			return d;
		}

		/// <summary>
		/// Counts coupons left by whole months. months is the span from settlement's month to
		/// maturity's month, and m1 is maturity moved back by that many months so it lands in
		/// settlement's month.
		/// </summary>
		public static int COUPNUM(DateTime settlement, 
								DateTime maturity, 
								Frequency frequency, 
								[Optional(DateBasisType.Nasd30360)]
								DateBasisType basis)
		{
			DateTime m1 = maturity;
			int months = (maturity.Year - settlement.Year) * 12 + maturity.Month - settlement.Month;

			m1 = m1.AddMonths(-months);
			// When maturity falls on a month end, m1 is moved to the end of its own month, so a
			// shorter month still matches the end-of-month schedule.
			if (maturity.Day == DateTime.DaysInMonth(maturity.Year, maturity.Month))
				m1 = new System.DateTime(m1.Year, m1.Month, DateTime.DaysInMonth(m1.Year,m1.Month));

			// If settlement is on or after the coupon day in its month, that coupon has already
			// passed and is not counted.
			if (settlement.Day >= m1.Day)
				months--;
			// For example, settlement on January 25 and maturity on November 15 of the same year,
			// semiannual: months 10 becomes 9, and 1 + 9 / 6 = 2 coupons (May 15 and November 15).
			return (1 + (months / (12 / (int)frequency)));

		}

		/// <summary>
		/// Same as CoupNCD, but returns the previous coupon date as a workbook serial number.
		/// </summary>
		public static double CoupPCD([WorksheetContext] IWorksheet worksheet,
												DateTime settlement,
												DateTime maturity,
												Frequency frequency,
												[Optional(DateBasisType.Nasd30360)]
												DateBasisType basis
												)
		{
			DateTime pcd = CoupPCDImp(settlement, maturity, frequency, basis);
			
			return worksheet.Workbook.DateTimeToDouble(pcd);
		}

		private static DateTime CoupPCDImp(DateTime settlement,
												DateTime maturity,
												Frequency frequency,
												[Optional(DateBasisType.Nasd30360)]
												DateBasisType basis
												)
		{
			DateBasis db = DateBasis.GetBasis(basis);
			DateTime d = ActualActualBasis.CoupCd(settlement, maturity, frequency, true, false);
			return d;
		}

		/// <summary>
		/// Sums the interest over a range of periods as rate times the sum of the balances at the
		/// start of each period, all multiplied once at the end. For example, rate 0.01, nper 2, pv
		/// 100, periods 1 to 2 at the end of each period give about -1.5025.
		/// </summary>
		public static object CumIPmt ( double rate, 
										double nper, 
										double pv, 
										int start_period, 
										int end_period, 
										PaymentType type
										)
		{
			if(
				start_period<1||end_period<start_period||rate<=0
				||end_period>nper
				||nper<=0
				||pv<=0
				)
				return Errors.NumError;

			double ret =0.0;



			double Payment = Pmt(rate, nper, pv, 0, type);


			// At the end of the period the first balance is pv itself, seeded negative to match
			// the sign convention of CalculateZw. At the start of the period, period 1 has no
			// interest, so it is skipped.
			if(start_period==1)
			{
				if(type<=0)
				{
					ret = -pv;
				}
				start_period++;
			}


			// When payments come at the start of a period, the balance is the value after i - 2
			// periods less the payment made at the start of period i. At the end of a period, it
			// is the value after i - 1 periods.
			for (int i = start_period; i <= end_period; i++)
			{
				if(type>0)
					ret += CalculateZw(rate, i-2, Payment, pv,1)-Payment;
				else
					ret += CalculateZw(rate, i-1, Payment, pv,0);
			}


			ret *= rate;
		
			return ret; 
		}

		/// <summary>
		/// Computes the signed future value. A zero rate falls back to the linear pv + pmt * nper,
		/// and type &gt; 0 scales payments by 1 + rate for payment at the start of a period. For
		/// example, rate 0.1, nper 2, pmt -10, pv 100 gives 121 - 21 = 100, which is returned as
		/// -100.
		/// </summary>
		private static double CalculateZw(double rate, double nper, double pmt, double pv, int type)
		{
			double ret;
			if (rate == 0) ret = (pv + pmt * nper);
			else
			{
				double q = Math.Pow(1 + rate, nper);
				if (type > 0d)
					ret = (pv * q + pmt * (1 + rate) * (q - 1) / rate);
				else
					ret = (pv * q + pmt * (q - 1) / rate);
			}
			return -ret;
		}

		/// <summary>
		/// Sums the principal as payment minus interest for each period. With the same inputs as
		/// the CumIPmt example, period 1 gives -50.751 + 1 and period 2 gives -50.751 + 0.5025,
		/// which together come to about -100.
		/// </summary>
		public static object CumPrinc(double rate, 
										double nper, 
										double pv, 
										int start_period,
										int end_period,
										PaymentType type
										)
		{
			if (
				start_period < 1 || end_period < start_period || rate <= 0
				|| end_period > nper
				|| nper <= 0
				|| pv <= 0
				)
				return Errors.NumError;

			double ret = 0.0;

			double Payment = Pmt(rate, nper, pv, 0, type);


			// When paying at the end of a period, the first period's interest is pv * rate and it
			// is added back to the negative payment. When paying at the start, the whole first
			// payment is principal.
			if (start_period == 1)
			{
				if (type <= 0)
				{
					ret = Payment+(pv*rate);
				}
				else
					ret = Payment;
				start_period++;
			}

			for (int i = start_period++; i <= end_period; i++)
			{
				if (type > 0)
					ret += (Payment-((CalculateZw(rate, i-2, Payment, pv,1)-Payment)*rate));
				else
					ret += (Payment - CalculateZw(rate, i-1, Payment, pv,0) * rate);
			}

			return ret;
		}
		/// <summary>
		/// Computes the discount rate (redemption - pr) / redemption scaled by year length over
		/// days. For example, 97.5 against 100 over 180 of 360 days gives 0.025 * 2 = 0.05.
		/// </summary>
		public static object Disc ( DateTime settlement, 
									DateTime maturity, 
									double pr, 
									double redemption, 
									[Optional(DateBasisType.Nasd30360)]
									DateBasisType basis
									)
		{
			DateBasis b = DateBasis.GetBasis(basis);
			double dInY = b.DaysInYear(settlement);
			double dif = b.DayDifference(maturity, settlement);

			if (dif <= 0d || dInY <= 0 || dif <= 0 || redemption == 0) return Errors.NumError;

			return ((redemption - pr) / redemption) * (dInY / dif);
		}

		/// <summary>
		/// Converts a fractional dollar to a decimal one by reading the digits after the point as a
		/// numerator over fraction. For example, 1.02 with fraction 16 gives 1 + 0.02 * 100 / 16 =
		/// 1.125.
		/// </summary>
		public static object DollarDe(
										double decimal_value,
										int fraction
										)
		{
			if (fraction < 0)
				return Errors.NumError;
			else if (fraction == 0)
				return Errors.DivError;
			else
			{
				bool isNegative = false;
			
				// The sign is removed before Math.Floor so that -1.02 becomes -1.125. Flooring it
				// directly would take -2 as the whole part.
				if(decimal_value<0)
				{
					isNegative = true;
					decimal_value = Math.Abs(decimal_value);
				}

				// Gives the number of decimal digits in fraction: 16 gives 1 + floor(log10 15.5) =
				// 2, 10 gives 1, and 1 gives 0.
				double fraction1 = 1 + Math.Floor(Math.Log10(fraction - 0.5));
				double result = Math.Floor(decimal_value);
				result += (decimal_value - result) * (Math.Pow(10, fraction1) / fraction);

				if (isNegative) result = -result;

				return result;
			}
		}

		/// <summary>
		/// Reverses DollarDe by turning the decimal part into a numerator written in fraction1
		/// digits. For example, 1.125 with 16 gives 1 + 0.125 * 16 / 100 = 1.02.
		/// </summary>
		public static object	DollarFr(
										double decimal_dollar, 
										int fraction
										)
		{
			if (fraction < 0)
				return Errors.NumError;
			else if (fraction == 0)
				return Errors.DivError;
			else
			{
				bool isNegative = false;

				if (decimal_dollar < 0)
				{
					isNegative = true;
					decimal_dollar = Math.Abs(decimal_dollar);
				}

				double fraction1 = 1 + Math.Floor(Math.Log10(fraction - 0.5));

				double result = Math.Floor(decimal_dollar);
				result += (decimal_dollar - result) * fraction / Math.Pow(10, fraction1);

				if(isNegative)
					result = -result;

				return result;
			}
		}


		/// <summary>
		/// Computes Macaulay duration over whole coupon periods 1 through nmat per 100 face value.
		/// The coupon is turned into a per-period amount and yld into the per-period growth factor
		/// 1 + y / f.
		/// </summary>
		public static double Duration(
										DateTime settlement,
										DateTime maturity,
										double coupon,
										double yld,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			double num=0.0;

			double dblQ;
			double dur = 0.0;

			
			double nmat = COUPNUM(settlement,maturity, frequency,basis);			
			
			coupon = (coupon) * 100.0 / ((int) frequency);
			yld /=((int) frequency);
			yld++;


			// num accumulates time-weighted discounted cash flows and dur accumulates their plain
			// discounted sum, which is the price. Their ratio is in periods, and dividing by
			// frequency turns it into years. For example, annual, 2 coupons, coupon 0.1 and yield
			// 0.1 give 190.909 / 100, about 1.909.
			for (dblQ = 1.0; dblQ < nmat; dblQ++)
			{
				num += dblQ * coupon / Math.Pow(yld, dblQ);
			}

			num += nmat * (coupon + 100) / Math.Pow(yld, nmat);
			
			
		
			for (dblQ = 1.0; dblQ < nmat; dblQ++)
			{
				dur += coupon / Math.Pow(yld, dblQ);
			}
			
			dur+= ((100.0 +coupon) / Math.Pow(yld, nmat));


			num /= dur;

			num /= ((int) frequency);


			return num;
		}

		/// <summary>
		/// npery is truncated to a whole number before compounding. For example, 0.12 with 12 gives
		/// 1.01^12 - 1, about 0.126825.
		/// </summary>
		public static double Effect ( double nominal_rate, double npery)
		{
			npery = (int)npery;
			return Math.Pow(1 + nominal_rate / npery, npery) - 1;
		}

		/// <summary>
		/// Compounds principal through each rate in order, and an empty schedule returns principal
		/// unchanged. For example, 1000 with 0.1 and 0.2 gives 1320.
		/// </summary>
		public static object FVSCHEDULE ( 
											double principal, 
											params double[] schedule
											)
		{
			double capital = principal;
			

			foreach (double r in schedule)
			{
				capital *= 1 + r;
			}

			return capital;
		}

		/// <summary>
		/// Computes the simple rate (redemption - investment) / investment annualised by year
		/// length over days. For example, 1000 growing to 1030 over 180 of 360 days gives 0.06.
		/// </summary>
		public static object IntRate (
										DateTime settlement,
										DateTime maturity,
										double investment,
										double redemption,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			if ( investment <=0 || redemption <=0)
				return Errors.NumError;

			DateBasis db = DateBasis.GetBasis(basis);
			double dif = db.DayDifference(maturity, settlement);
			double dInY = db.DaysInYear(settlement);

			if (dif <= 0 || dInY <= 0 ) return Errors.NumError;

			return ((redemption - investment) / investment) * (dInY / dif);
		}

		/// <summary>
		/// Divides Macaulay duration by 1 + yld / f. For example, the Duration example's 1.909
		/// becomes about 1.7355.
		/// </summary>
		public static double MDURATION(
										DateTime settlement,
										DateTime maturity,
										double coupon,
										double yld,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			double ret = Duration(settlement,maturity,coupon,yld, frequency,basis);
			ret /= 1 + yld / (int)frequency;
			return ret;
		}

		/// <summary>
		/// Reverses Effect: nper * ((1 + rate)^(1 / nper) - 1). For example, 0.126825 with 12 gives
		/// 0.12.
		/// </summary>
		private static object Nominal(double rate, int nper)
		{
			if(rate<0||nper<=0)
				return Errors.NumError;
			return (
						nper
						*(
						System.Math.Pow(1+rate, 1.0/nper)-1
						)
						
					);
		}


		/// <summary>
		/// Requires issue &lt;= settlement &lt;= first_coupon &lt;= maturity, a non-negative rate
		/// and yield, and a positive redemption before pricing.
		/// </summary>
		public static object OddFPrice(DateTime settlement,
										DateTime maturity,
										DateTime issue,
										DateTime first_coupon,
										double rate,
										double yld,
										double redemption,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			if(issue>settlement)
				return Errors.NumError;
			if(settlement > first_coupon)
				return Errors.NumError;
			if(first_coupon > maturity)
				return Errors.NumError;
			if(rate<0||yld<0||redemption<=0)
				return Errors.NumError;

			return CalcOddFPrice(settlement,				maturity,				issue,				first_coupon,				rate,				yld,				redemption,				frequency,				basis);
		}


		/// <summary>
		/// Prices a bond with an odd first period. dci is the accrued days from issue, dcs the days
		/// from settlement to the first coupon, dci2 the length of the first period, dct a normal
		/// period length, tcp the coupon count, cp the coupon per period per 100, and fy one plus
		/// the per-period yield.
		/// </summary>
		private static double CalcOddFPrice(DateTime settlement, DateTime maturity, DateTime issue, DateTime first_coupon, double rate, double yld, double redemption, Frequency frequency, DateBasisType basis)
		{
			DateBasis db = DateBasis.GetBasis(basis);
			double dci = db.DaysBetween(issue, settlement);
			double dcs = db.DaysBetween(settlement, first_coupon);
			double dci2 = db.DaysBetween(issue, first_coupon);

			double dct = CoupDays(settlement, maturity, frequency, basis);
			int tcp = COUPNUM(settlement, maturity, frequency, basis);

			double cp = 100.0 * rate/((int) frequency);

			double fy = 1+yld / (int) frequency;

			// A first period longer than a normal one needs a different coupon count. For 30/360
			// bases, tcp is one plus the periods from the first coupon to maturity, rounded up.
			if(dcs > dct)
			{
				switch(basis)
				{
					case DateBasisType.Nasd30360:
					case DateBasisType.European360:
					int day_number = db.DaysBetween(first_coupon, maturity);
					tcp = 1 + (int)Math.Ceiling(day_number / dct);
						break;
					default:
						{
							DateTime c1, c1prev;
							c1 = first_coupon;
							tcp = 0;
							while (true)
							{
								c1prev = c1;
								c1 = c1.AddMonths(12 / (int)frequency);
								if (c1 >= maturity)
								{
									tcp += (int)Math.Ceiling(db.DaysBetween(c1prev, maturity) / CoupDays(c1prev, c1, frequency, basis)) + 1;
									break;
								}
								else tcp++;
							}
							// For other bases, the coupon dates are walked from the first coupon
							// to count periods, and the three spans are re-measured in coupon
							// periods through DateRatio, scaled back by dct so the formula below
							// is unchanged.
							dci = dct * DateRatio(issue, settlement, first_coupon, frequency, true, basis);
						dcs = dct * DateRatio( settlement, first_coupon, first_coupon, frequency, true, basis);
						dci2 = dct * DateRatio(issue, first_coupon, first_coupon, frequency, true, basis);

							break;
						}
				}
			}

		
			// d1 discounts redemption over tcp - 1 + dcs / dct periods, and d2 is the prorated
			// first coupon discounted to settlement. np is the geometric sum of fy^-k for k from 1
			// to tcp - 1, shifted by dcs / dct, which covers the regular coupons. Accrued interest
			// dci / dct is subtracted.
			double d1 = redemption / (Math.Pow(fy, tcp-1 + dcs / dct));
			double d2 = (dci2) / dct / Math.Pow(fy, dcs / dct);
			
			double np = Math.Pow(fy, -dcs / dct)*(Math.Pow(fy, -tcp) - 1 / fy) / (1 / fy - 1);
			return d1 + cp*(d2 + np - dci / dct);
		}

		/// <summary>
		/// Uses the same checks as OddFPrice, except that a zero price is accepted here.
		/// </summary>
		public static object OddFYield (DateTime settlement,
										DateTime maturity,
										DateTime issue,
										DateTime first_coupon,
										double rate,
										double price,
										double redemption,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			if(issue>settlement)
				return Errors.NumError;
			if(settlement > first_coupon)
				return Errors.NumError;
			if(first_coupon > maturity)
				return Errors.NumError;
			if(rate<0||price<0||redemption<=0)
				return Errors.NumError;

			// getYield captures every other argument, so each solver call varies only the yield
			// and returns the price error whose root is the answer.
			DoubleFunction sf = getYield;
			return SolverUtils.Solve(	sf, 
										1e-11, 
										1000, 
										1e-05);

			double getYield(double yield)
			{
				double calc = CalcOddFPrice(settlement,				maturity,				issue,				first_coupon,				rate,				yield,				redemption,				frequency,				basis);
				return calc - price;
			}

		}


		/// <summary>
		/// Prices a bond with an odd last period on a simple-interest basis. Redemption plus the
		/// final coupon is discounted over dsm periods and accrued interest is subtracted, all
		/// multiplied through by frequency into a single fraction.
		/// </summary>
		public static object OddLPrice (DateTime settlement,
										DateTime maturity,
										DateTime last_interest,
										double rate,
										double yld,
										double redemption,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			// Steps forward from the last interest date by whole coupon periods to the first
			// quasi-coupon date on or after maturity, which anchors the DateRatio schedule.
			DateTime f = last_interest;
			while(true)
			{
				f = f.AddMonths(12 / (int)frequency );
				if(f>=maturity) break;
			}
			double dsn = DateRatio(last_interest, settlement, f, frequency,true, basis);
			double dnm = DateRatio(last_interest, maturity, f, frequency, true, basis);
			double dsm = DateRatio(settlement, maturity, f, frequency, true, basis);
			// dsn is last interest to settlement, dnm the odd last period, and dsm settlement to
			// maturity, each measured in coupon periods.
			return	(redemption*(int)frequency+100.0* rate*(dnm-dsn*(1+yld*dsm/((int)frequency))))/(yld*dsm+((int)frequency));
		}


		/// <summary>
		/// Solves the OddLPrice relation for yield in closed form, with no solver needed.
		/// </summary>
		public static object OddLYield (DateTime settlement,
										DateTime maturity,
										DateTime last_interest,
										double rate,
										double price,
										double redemption,
										Frequency frequency,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			if(settlement > maturity)
				return Errors.NumError;
			if(last_interest > settlement)
				return Errors.NumError;
			if(rate<0 ||price<=0 ||redemption<=0)
				return Errors.NumError;

			DateTime f = last_interest;
			while(true)
			{
				f = f.AddMonths(12 / (int)frequency );
				if(f>=maturity) break;
			}
			double dsn = DateRatio(last_interest, settlement, f, frequency,true, basis);
			double dnm = DateRatio(last_interest, maturity, f, frequency, true, basis);
			
			double dsm = DateRatio(settlement, maturity, f, frequency, true, basis);
			
			double freq = ((int) frequency);
			
			// This is the simple return from price plus accrued interest to redemption plus the
			// final coupon, annualised by f / dsm, with the numerator and denominator multiplied
			// through to remove nested fractions.
			return	(
						freq*(redemption-price)
						+100*rate
						*(dnm -  dsn )
					)
					/(
						(dsm)*price
						+100*rate* dsn * dsm/freq
					)
					;
		}

		/// <summary>
		/// Measures d1 to d2 in coupon periods, on the coupon schedule that ends at d3, where pcd
		/// and coup are the coupon dates around d1.
		/// </summary>
		private static double DateRatio(DateTime d1, DateTime d2, DateTime d3, Frequency frequency, bool endOfMonth, DateBasisType basis)
		{
			DateTime coup;
			DateTime pcd;
			coup = ActualActualBasis.CoupCd(d1, d3, frequency, endOfMonth, true);
			pcd = ActualActualBasis.CoupCd(d1, d3, frequency, endOfMonth, false);

			DateBasis db = DateBasis.GetBasis(basis);


			// When d2 falls inside the first period, the result is only the fraction of that
			// period's length.
			if(coup>=d2)
				return db.DaysBetween(d1,d2)/  CoupDays(pcd, coup, frequency, basis) ;
			else
			{
				double ret = db.DaysBetween(d1,coup)/  CoupDays(pcd, coup, frequency, basis) ;
				// Otherwise every full period crossed adds 1, and the partial first and last
				// pieces are each divided by their own period length. For example, half a period,
				// then a full one, then a quarter gives 1.75.
				while(true)
				{
					pcd = coup;
					coup = coup.AddMonths(12/(int)frequency);
					if (coup >= d2)
					{
						ret += db.DaysBetween(pcd, d2)/  CoupDays(pcd, coup, frequency, basis) ;
						return ret;
					}
					
					ret++;
				}
			}

				
		}

		public static double Pmt(double rate, 
									double nper, 
									double pv,
									[Optional(0d)]
									double fv, 
									[Optional(PaymentType.EndOrNotSpecified)]
									PaymentType type)
        {
            return LoanFunctions.Payment(rate, nper, pv, fv, type);
        }

	   /// <summary>
	   /// per must lie in [1, nper + 1). For example, nper 12 accepts 12.5 but rejects 13.
	   /// </summary>
	   public static object PPmt(
		   double rate, double per, double nper, double pv, 
		   [Optional(0d)]
		   double fv, 
		   [Optional(PaymentType.EndOrNotSpecified)]
		   PaymentType type)
       {
		   if(per<1.0||per>=nper+1)
			   return Errors.NumError;
		   return LoanFunctions.PrincipalPayment(rate, per, nper, pv, fv, type);

		}

       /// <summary>
       /// Prices a bond per 100 face value. dsc is the days accrued since the previous coupon, ncd
       /// the days to the next coupon, ds the period length, and nmat the coupons remaining.
       /// </summary>
       public static double Price( 
											  DateTime settlement,
											  DateTime maturity,
											  double rate,
											  double yld,
											  double redemption,
											  Frequency frequency,
											  [Optional(DateBasisType.Nasd30360)]
											  DateBasisType basis
											  )
		{
			if(settlement>maturity)
				throw new ErrorException(Errors.NumError);
			if(rate<0 || yld<0 || redemption<=0)		
				throw new ErrorException(Errors.NumError);


			double dsc = CoupDayBS(settlement, maturity, frequency, basis);
			double ncd = CoupDaysNC(settlement, maturity, frequency, basis);
			double ds = CoupDays(settlement, maturity, frequency, basis);
		    int nmat = COUPNUM(settlement, maturity, frequency,basis);
            
			double pmt= 100 * rate/((int)frequency);
            double iyld = yld /((int)frequency );
            
			// ncp is the fraction of a period until the next coupon, and it shifts every discount
			// exponent.
			double ncp = ncd/ds ;
			
			// With one coupon left, redemption plus the last coupon is discounted with simple
			// interest over ncp periods and accrued interest is subtracted.
			if (nmat == 1)
				return (redemption + pmt) / (1 + ncp * iyld) - dsc / ds * pmt;

			// m is the closed form of the sum of pmt / (1 + i)^(k - 1 + ncp) for k from 1 to nmat,
			// n is the discounted redemption, and o is accrued interest.
			double m = pmt * Math.Pow(iyld + 1, 1 - nmat - ncp) * (Math.Pow(iyld + 1, nmat) - 1) / iyld;
			double n = redemption / Math.Pow(iyld + 1, nmat - 1 + ncd / ds);
			double o = dsc / ds * pmt;
			return n + m - o;
		}

		/// <summary>
		/// Computes the price as redemption less the discount for the period: for example, 100 at
		/// 0.05 over 180 of 360 days gives 97.5.
		/// </summary>
		public static object PriceDisc(
										DateTime settlement,
										DateTime maturity,
										double discount,
										double redemption,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			DateBasis b = DateBasis.GetBasis(basis);
			double dif = b.DayDifference( maturity,settlement );
			double dInY = b.DaysInYear(settlement);

			if (dif <= 0 || dInY <= 0) return Errors.NumError;

			return redemption - discount * redemption * dif / dInY;
		}


		/// <summary>
		/// Prices a security that pays interest at maturity: redemption plus interest since issue,
		/// discounted with simple interest from settlement, less interest accrued to settlement.
		/// For example, rate and yield 0.06, 360 days from issue to maturity, 90 accrued, 270 left
		/// and a 360-day year give 106 / 1.045 - 1.5, about 99.935.
		/// </summary>
		public static object PriceMat(
										DateTime settlement,
										DateTime maturity,
										DateTime issue,
										double rate,
										double yld,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			DateBasis db = DateBasis.GetBasis(basis);
			double dInY = db.DaysInYear(settlement);
			double days = db.DaysBetweenImp(settlement,maturity);
			double schedulePlusDays = db.DaysBetweenImp(issue,maturity);
			double scheduleMinusDays = db.DaysBetweenImp(issue, settlement);
		
			// An issue date on settlement or later is rejected, along with any empty or reversed
			// span.
			if (
				scheduleMinusDays <= 0 
				|| dInY <= 0 
				|| days <= 0 
				|| schedulePlusDays <= 0) return Errors.NumError;
			
			double denom = (1 + days/ dInY * yld)   ;
			if(denom==0)
				return Errors.NumError;
			return ((100 + schedulePlusDays /dInY * rate * 100) / (denom) - scheduleMinusDays /dInY * rate*100);
		}


		/// <summary>
		/// Computes the amount received at maturity as investment / (1 - discount * days / year
		/// length). For example, 1000 at 0.05 over 180 of 360 days gives about 1025.64.
		/// </summary>
		public static object Received(
										DateTime settlement,
										DateTime maturity,
										double investment,
										double discount,
										[Optional(0)]
										int basis
										)
		{
			if (!DateBasis.IsValidBasis(basis))
				return Errors.NumError;
			DateBasis db = DateBasis.GetBasis(basis);
			double dif = db.DayDifference(maturity,settlement);
			double dInY = db.DaysInYear(settlement);

			if (dif <= 0 || dInY <= 0 ) return Errors.NumError;

			double vr = 1 - discount * dif / dInY;

			if (vr == 0) return Errors.NumError;
			return investment/vr;
		}

		private static object TBillEq(
										DateTime settlement,
										DateTime maturity,
										double discount
										)
		{
			
			// Both counts are whole days from the same fixed date, which cancels out of dif. Days
			// truncates each span, so time-of-day does not matter, unlike TBilleQ. Errors are
			// returned here rather than thrown.
			double nStart = (settlement - new System.DateTime(1900,1,1)).Days;
			double nEnd = (maturity - new System.DateTime(1900,1,1)).Days;
			double dif = nEnd - nStart;
			if ( nStart > nEnd||discount<0|| dif>365)
				return Errors.NumError;
			double vr = 360 - discount * dif;
            if ( vr == 0 )
                return Errors.NumError;
            return 365 * discount / vr   ;
		}

		/// <summary>
		/// Finds the rate at which GetXNpv is zero. values and dates must have the same shape and
		/// are paired cell by cell.
		/// </summary>
		public static object XIrr(IArray values, IArray dates, double guess)
		{
			if (values.RowCount != dates.RowCount)
				return Errors.ValueError;
			if (values.ColumnCount != dates.ColumnCount)
				return Errors.ValueError;

			List<double> values2;
			List<DateTime> dates2;

			ExtractValuesAndDates(values, dates, out values2, out dates2);

			DoubleFunction func = xnpvAt;
			
			// xnpvAt closes over the flattened lists, so they are built once and reused on every
			// solver evaluation.
			return SolverUtils.Solve(func, -1, 1000, 1e-07);

			double xnpvAt(double x)
			{
				return GetXNpv(x, values2, dates2);
			}
		}

		public static object XNpv(double rate, IArray values, IArray dates)
		{
			if (values.RowCount != dates.RowCount)
				return Errors.ValueError;
			if (values.ColumnCount != dates.ColumnCount)
				return Errors.ValueError;
			List<double> values2;
			List<DateTime> dates2;
			ExtractValuesAndDates(values, dates, out values2, out dates2);
			return GetXNpv(rate, values2, dates2);
		}
		/// <summary>
		/// Discounts each value by (1 + rate) raised to its days since the first date divided by
		/// 365. The first value is never discounted, and an earlier date gives a negative exponent.
		/// For example, -1000 on day 0 and 1100 on day 365 at 0.1 gives 0, and empty lists return
		/// 0.
		/// </summary>
		private static double GetXNpv(double rate, List<double> values2, List<DateTime> dates2)
		{
		
			double ret = 0;

			for (int i = 0; i < values2.Count; i++)
			{
				ret += values2[i] / Math.Pow(1 + rate, (dates2[i] - dates2[0]).TotalDays / 365);
			}

			return (ret);
		}
		/// <summary>
		/// Flattens both arrays row by row in the same order so that index i in each list refers to
		/// the same cell, and casts each cell directly to double or DateTime.
		/// </summary>
		private static void ExtractValuesAndDates(IArray values, IArray dates, out List<double> values2, out List<DateTime> dates2)
		{
			values2 = new List<double>();
			dates2 = new List<DateTime>();
			for(int i=0; i<values.RowCount; i++)
			for (int j = 0; j < values.ColumnCount; j++)
			{
				values2.Add((double)values[i,j]);
				dates2.Add((DateTime)dates[i,j]);
			}
		}

		/// <summary>
		/// Here par is compared against the result of Price, so it acts as the bond's price per 100
		/// and the solver finds the yield that reproduces it.
		/// </summary>
		public static object Yield(
									DateTime settlement,
									DateTime maturity,
									double rate,
									double par,
									double redemption,
									Frequency frequency,
									[Optional(DateBasisType.Nasd30360)]
									DateBasisType basis
									)
		{
			if(rate<0||par<0||redemption<=0)
				throw new ErrorException(Errors.NumError);


			double nmat = COUPNUM(settlement, maturity, frequency, basis);
			// With at most one coupon left, yield is the simple return from price plus accrued
			// interest to redemption plus the last coupon, annualised by f * ds / ncd.
			if (nmat <= 1)
			{
				double dsc = CoupDayBS(settlement, maturity, frequency, basis);
				double ncd = CoupDaysNC(settlement, maturity, frequency, basis);
				double ds = CoupDays(settlement, maturity, frequency, basis);
				double zrdg = ((int)frequency) * ds / ncd;
				
				double z = (redemption/100d + rate/(int)frequency) - (par/100d + dsc/ds*rate/(int)frequency);
				
				double n = par/100d + dsc / ds * rate / (int)frequency;

				return z/n*zrdg;
			}
			// Otherwise priceMinusParAt is passed to the solver. Price throws ErrorException for
			// invalid inputs rather than returning an error value.
			DoubleFunction func = priceMinusParAt;
			double solve = SolverUtils.Solve(func, 1e-09, 1000, 1e-07);
			return solve;

			double priceMinusParAt(double x)
			{
				return Price(settlement, maturity, rate, x, redemption, frequency, basis) - par;
			}

		}


		/// <summary>
		/// Computes (redemption / pr - 1) divided by the year fraction. For example, 98 against 100
		/// over half a year gives about 0.0408.
		/// </summary>
		public static object YieldDisc(
										DateTime settlement,
										DateTime maturity,
										double pr,
										double redemption,
										[Optional(DateBasisType.Nasd30360)]
										DateBasisType basis
										)
		{
			if(redemption<=0||pr<0)
				return Errors.NumError;
			if(settlement>=maturity||pr<0 || redemption<0)
				return Errors.NumError;

			double num;
			num= redemption/pr-1;
		
			double dateDiff;
			
			
			dateDiff = DateFunctions.YearFrac(settlement,maturity,basis);
			
			return (num/dateDiff);

		}


		/// <summary>
		/// Computes the yield of a security paying interest at maturity as the simple return from
		/// price plus accrued interest to redemption plus total interest, divided by the years from
		/// settlement to maturity.
		/// </summary>
		public static object YieldMat(
									DateTime settlement,
									DateTime maturity,
									DateTime issue,
									double rate,
									double pr,
									[Optional(DateBasisType.Nasd30360)]
									DateBasisType basis
									)
		{
			if(rate<0)
				return Errors.NumError;
			if(settlement>=maturity)
				return Errors.NumError;

			DateBasis db = DateBasis.GetBasis(basis);

			// For example, 1 year from issue to maturity, 0.25 accrued, 0.75 remaining, rate 0.06
			// and pr 99 give (1.06 / 1.005 - 1) / 0.75, about 0.073.
			double ret = db.YearDifference(maturity,issue);
			
			double d =db.YearDifference(settlement,issue);
			
			double op = db.YearDifference(maturity,settlement);
			double n = 1d+ret*rate;
			n /= pr/100+d*rate;
			n--;
			n /= op;
			return n;

		}

	}	
}
