/*
 * Calls the static methods of the add-in's financial, engineering, complex-number, unit-conversion
 * and date functions directly and checks them against known answers. Errors surface in two ways,
 * and each assertion fixes which one a call uses. Some calls return an Error, which is compared by
 * identity with the shared Errors instances. Others throw ErrorException, whose Error ErrorOf
 * pulls out. Numeric results are checked to a fixed number of decimals, so even small rounding
 * drift fails a test.
 */
using System;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.AnalysisToolPak;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.StandardAddIn;
using Xunit;

namespace AlroRia.Tests
{
    public class AnalysisToolPakTests
    {
        static DateTime D(int y, int m, int d) { return new DateTime(y, m, d); }

        /// <summary>
        /// Assert.Throws passes only for ErrorException itself, not a subclass, and hands back the
        /// exception so its Error can be compared by identity.
        /// </summary>
        static Error ErrorOf(Action call) { return Assert.Throws<ErrorException>(call).Error; }

        [Fact]
        public void FinancialFunctionsPriceBillsBondsAndCashFlows()
        {
            // From 2008-03-31 to 2008-06-01 is 62 days, so 100 × (1 − 0.09 × 62 / 360) = 98.45.
            Assert.Equal(98.45, FinancialFunctions.TBillPrice(D(2008, 3, 31), D(2008, 6, 1), 0.09), 10);
            // A settlement date after maturity throws rather than returning the error.
            Assert.Same(Errors.NumError, ErrorOf(() => FinancialFunctions.TBillPrice(D(2008, 6, 1), D(2008, 3, 31), 0.09)));
            // The fraction digits .02 are read as 2/16, giving 1.125; DollarFr below turns 1.125
            // back into 1.02.
            Assert.Equal(1.125, (double)FinancialFunctions.DollarDe(1.02, 16), 12);
            Assert.Equal(1.02, (double)FinancialFunctions.DollarFr(1.125, 16), 12);
            Assert.Same(Errors.DivError, FinancialFunctions.DollarDe(1.02, 0));
            Assert.Equal(0.0535427, FinancialFunctions.Effect(0.0525, 4), 7);
            // Basis 5 lies outside the range 0 to 4, so the error is returned.
            Assert.Same(Errors.NumError, FinancialFunctions.AccrInt(D(2008, 3, 1), D(2008, 8, 31), D(2008, 5, 1), 0.1, 1000, Frequency.SemiAnnual, 5, true));
            // A triangulation precision of 2, below the minimum of 3, throws ValueError.
            Assert.Same(Errors.ValueError, ErrorOf(() => FinancialFunctions.EuroConvert(1, "FRF", "DEM", true, 2)));
            Assert.Equal(0.59, FinancialFunctions.EuroConvert(1, "EUR", "CYP", false, int.MinValue), 10);

            // Coupon dates for a semiannual bond maturing on the 15th, actual/actual.
            Assert.Equal(71, FinancialFunctions.CoupDayBS(D(2011, 1, 25), D(2011, 11, 15), Frequency.SemiAnnual, DateBasisType.ActualActual));
            // The coupon before settlement is 2010-11-15 and the next is 2011-05-15, so 71 days
            // (15 + 31 + 25) have passed in a 181-day period.
            Assert.Equal(181, FinancialFunctions.CoupDays(D(2011, 1, 25), D(2011, 11, 15), Frequency.SemiAnnual, DateBasisType.ActualActual));
            // 110 days remain until the next coupon, and 71 + 110 = 181.
            Assert.Equal(110, FinancialFunctions.CoupDaysNC(D(2011, 1, 25), D(2011, 11, 15), Frequency.SemiAnnual, DateBasisType.ActualActual));
            // Coupons remain on 2011-05-15 and 2011-11-15.
            Assert.Equal(2, FinancialFunctions.COUPNUM(D(2011, 1, 25), D(2011, 11, 15), Frequency.SemiAnnual, DateBasisType.ActualActual));
            // A 5.75% coupon priced at a 6.5% yield comes out below par.
            Assert.Equal(94.63436, FinancialFunctions.Price(D(2008, 2, 15), D(2017, 11, 15), 0.0575, 0.065, 100, Frequency.SemiAnnual, DateBasisType.Nasd30360), 5);
            Assert.Equal(0.065, (double)FinancialFunctions.Yield(D(2008, 2, 15), D(2016, 11, 15), 0.0575, 95.04287, 100, Frequency.SemiAnnual, DateBasisType.Nasd30360), 6);
            // Interest over months 13 to 24 of a 360-month loan at 0.75% a month, paid at the
            // start of each period; money paid out is negative.
            Assert.Equal(-11052.34, (double)FinancialFunctions.CumIPmt(0.09 / 12, 360, 125000, 13, 24, PaymentType.Beginning), 2);

            var values = new RowArrayValue(new[] { -10000.0, 2750, 4250, 3250, 2750 });
            var dates = new RowArrayValue(new object[] { D(2008, 1, 1), D(2008, 3, 1), D(2008, 10, 30), D(2009, 2, 15), D(2009, 4, 1) });
            // The expected value discounts each amount by 1.09 raised to its days after the first
            // date divided by 365.
            Assert.Equal(2086.65, (double)FinancialFunctions.XNpv(0.09, values, dates), 2);
            // The expected value is the rate at which XNpv of these same flows is zero, starting
            // from a guess of 0.1.
            Assert.Equal(0.373363, (double)FinancialFunctions.XIrr(values, dates, 0.1), 5);
            Assert.Same(Errors.ValueError, FinancialFunctions.XNpv(0.09, values, new RowArrayValue(new object[] { D(2008, 1, 1) })));
        }

        [Fact]
        public void EngineeringFunctionsConvertBasesAndEvaluateBessel()
        {
            // Ten binary digits are read as two's complement, so ten ones give −1.
            Assert.Equal(-1, EngineeringFunctions.Bin2Dec("1111111111"));
            Assert.Equal("FFFFFFFFFF", EngineeringFunctions.Dec2Hex(-1, 0));
            Assert.Equal(-1, EngineeringFunctions.Hex2Dec("ffffffffff", 0));
            Assert.Equal("00001001", EngineeringFunctions.Dec2Bin(9, 8));
            Assert.Equal("7777777777", EngineeringFunctions.Bin2Oct("1111111111", 0));
            // 600 is above 511, the largest value that ten binary digits hold.
            Assert.Same(Errors.NumError, ErrorOf(() => EngineeringFunctions.Dec2Bin(600, 0)));
            Assert.Same(Errors.NumError, ErrorOf(() => EngineeringFunctions.Dec2Bin(9, 2)));
            Assert.Same(Errors.NumError, ErrorOf(() => EngineeringFunctions.Bin2Dec("12")));
            // Eleven digits is one more than allowed; this error is returned, not thrown.
            Assert.Same(Errors.NumError, EngineeringFunctions.Bin2Hex("11111111111", 0));
            Assert.Same(Errors.NumError, EngineeringFunctions.Hex2Bin("200", 0));
            // 3FFFFFFF exceeds 1FFFFFFF (octal 3777777777), the largest positive value that ten
            // octal digits hold.
            Assert.Same(Errors.NumError, EngineeringFunctions.Hex2Oct("3FFFFFFF", 0));

            Assert.Equal(0.3299257277, (double)EngineeringFunctions.BesselJ(1.9, 2), 9);
            Assert.Equal(0.981666428, (double)EngineeringFunctions.BesselI(1.5, 1), 8);
            Assert.Equal(0.277387804, (double)EngineeringFunctions.BesselK(1.5, 1), 8);
            Assert.Equal(0.145918138, (double)EngineeringFunctions.BesselY(2.5, 1), 8);
            Assert.Same(Errors.NumError, EngineeringFunctions.BesselY(-1, 1));
            Assert.Equal(0.157299207, (double)EngineeringFunctions.ErfC(1), 8);
            Assert.Same(Errors.NumError, EngineeringFunctions.Erf(-1, double.NaN));
            Assert.Equal(1, EngineeringFunctions.Delta(5, 5));
        }

        [Fact]
        public void ComplexNumbersAreParsedComputedAndWritten()
        {
            Complex c(string s) => Complex.Parse(s);
            Assert.Equal(5.0, EngineeringFunctions.ImAbs(c("3+4i")));
            // 15 − 9i + 20i − 12i² = 27 + 11i.
            Assert.Equal("27+11i", EngineeringFunctions.ImProduct(c("3+4i"), c("5-3i")).ToString());
            // Check: (5 + 12i)(10 + 24i) = −238 + 240i.
            Assert.Equal("5+12i", EngineeringFunctions.ImDiv(c("-238+240i"), c("10+24i")).ToString());
            // The j suffix is kept, and an imaginary part of −1 is written as "-j", without its 1.
            Assert.Equal("8-j", EngineeringFunctions.ImSum(c("3+4j"), c("5-5j")).ToString());
            Assert.Equal("-4i", EngineeringFunctions.ImConjugate(c("4i")).ToString());
            // (2 + 3i)² = −5 + 12i, and that times (2 + 3i) gives −46 + 9i.
            AssertComplex(-46, 9, EngineeringFunctions.ImPower(c("2+3i"), 3));
            AssertComplex(1.09868411346781, 0.455089860562227, EngineeringFunctions.ImSqrt(c("1+i")));
            AssertComplex(1.46869393991589, 2.28735528717884, EngineeringFunctions.ImExp(c("1+i")));
            AssertComplex(1.6094379124341, 0.927295218001612, EngineeringFunctions.ImLn(c("3+4i")));
            AssertComplex(-7.61923172032141, -6.548120040911, EngineeringFunctions.ImSin(c("4+3i")));
            AssertComplex(0.833730025131149, -0.988897705762865, EngineeringFunctions.ImCos(c("1+i")));
            AssertComplex(0.698970004336019, 0.402719196273373, EngineeringFunctions.ImLog10(c("3+4i")));
            Assert.Equal("3+4j", EngineeringFunctions.Complex(3, 4, "j").ToString());
            // Only i and j are accepted as suffixes, so k returns ValueError.
            Assert.Same(Errors.ValueError, EngineeringFunctions.Complex(3, 4, "k"));
            Assert.Same(Errors.NumError, EngineeringFunctions.ImProduct(c("1+i"), c("1+j")));
            Assert.Same(Errors.NumError, EngineeringFunctions.ImDiv(c("1+i"), c("0")));
            Assert.Same(Errors.NumError, ErrorOf(() => Complex.Parse("3+4x")));
        }

        static void AssertComplex(double re, double im, object value)
        {
            // The cast fails the test with an exception when the function returned an Error
            // instead of a Complex.
            var z = (Complex)value;
            Assert.Equal(re, z.Real, 10);
            Assert.Equal(im, z.Imaginary, 10);
        }

        [Fact]
        public void ConvertChangesUnitsWithinAGroup()
        {
            Assert.Equal(0.4535923097, (double)EngineeringFunctions.Convert(1, "lbm", "kg"), 9);
            Assert.Equal(20, (double)EngineeringFunctions.Convert(68, "F", "C"), 10);
            Assert.Equal(293.15, (double)EngineeringFunctions.Convert(20, "C", "K"), 10);
            Assert.Equal(1000, (double)EngineeringFunctions.Convert(1, "km", "m"), 10);
            // The u prefix makes 3 µm into 3e-6 m, which is then divided by 0.3048 m per foot.
            Assert.Equal(3e-6 / 0.3048, (double)EngineeringFunctions.Convert(3, "um", "ft"), 15);
            Assert.Same(Errors.NaError, EngineeringFunctions.Convert(1, "xyz", "m"));
            // Units from different groups throw NotSupportedException, while the unknown unit
            // above returns NaError.
            Assert.Throws<NotSupportedException>(() => EngineeringFunctions.Convert(2.5, "ft", "sec"));
            Assert.Throws<NotSupportedException>(() => EngineeringFunctions.Convert(1, "C", "m"));
        }

        [Fact]
        public void DateFunctionsCountDaysWeeksAndYears()
        {
            Assert.Equal(2, DateFunctions.DateDif(D(2001, 1, 1), D(2003, 1, 1), "Y"));
            // 365 days reach 2002-06-01, then 30 + 31 + 14 more give 440; the count comes back as
            // a double.
            Assert.Equal(440.0, DateFunctions.DateDif(D(2001, 6, 1), D(2002, 8, 15), "d"));
            Assert.Equal(2, DateFunctions.DateDif(D(2001, 6, 1), D(2002, 8, 15), "YM"));
            // A month not yet complete does not count: the last day of one month to the first of the next.
            Assert.Equal(0, DateFunctions.DateDif(D(2001, 1, 31), D(2001, 2, 1), "M"));
            // End month and day before the start's: months and days ignoring years, not #NUM!.
            Assert.Equal(8, DateFunctions.DateDif(D(2001, 6, 15), D(2002, 3, 10), "YM"));
            // June 1 to March 1, ignoring years: 30 + 31 + 31 + 30 + 31 + 30 + 31 + 31 + 28 = 273.
            Assert.Equal(273.0, DateFunctions.DateDif(D(2001, 6, 1), D(2002, 3, 1), "YD"));
            Assert.Same(Errors.NumError, DateFunctions.DateDif(D(2003, 1, 1), D(2001, 1, 1), "Y"));
            Assert.Same(Errors.NumError, DateFunctions.DateDif(D(2001, 1, 1), D(2003, 1, 1), "W"));
            // The span holds 108 weekdays, and all three holidays fall on weekdays, leaving 105.
            Assert.Equal(105, DateFunctions.NetWorkDays(D(2008, 10, 1), D(2009, 3, 1), D(2008, 11, 26), D(2008, 12, 4), D(2009, 1, 21)));
            Assert.Equal(10, DateFunctions.WeekNum(D(2012, 3, 9), 1));
            // 2012-01-01 was a Sunday, so with weeks starting Monday week 1 is that day alone, and
            // March 9 (day 69) falls in week 11 rather than week 10.
            Assert.Equal(11, DateFunctions.WeekNum(D(2012, 3, 9), 2));
            // Weekend code 1.0 means Saturday and Sunday off; January has 22 workdays from the 2nd
            // on, and 8 more reach February 10.
            Assert.Equal(D(2012, 2, 10), DateFunctions.WORKDAY_INTL(D(2012, 1, 1), 30, 1.0));
            // The mask starts on Monday and 1 marks a day off; with January 3 a holiday, the
            // workdays are the 2nd, 4th, 5th and 6th.
            Assert.Equal(D(2012, 1, 6), DateFunctions.WORKDAY_INTL(D(2012, 1, 1), 4, "0000011", D(2012, 1, 3)));
            Assert.Same(Errors.NameError, ErrorOf(() => DateFunctions.WORKDAY_INTL(D(2012, 1, 1), 4, true)));
            // Under 30/360, six months and 29 days make 209 / 360.
            Assert.Equal(0.58055556, DateFunctions.YearFrac(D(2012, 1, 1), D(2012, 7, 30), DateBasisType.Nasd30360), 8);
            // 211 actual days over the 366 days of leap year 2012.
            Assert.Equal(0.57650273, DateFunctions.YearFrac(D(2012, 1, 1), D(2012, 7, 30), DateBasisType.ActualActual), 8);
            Assert.Equal(0.57808219, DateFunctions.YearFrac(D(2012, 1, 1), D(2012, 7, 30), DateBasisType.Actual365), 8);
            // Dates given in reverse order still give a positive fraction: the 31st counts as the
            // 30th, so the span is 360 / 360.
            Assert.Equal(1.0, DateFunctions.YearFrac(D(2011, 3, 31), D(2010, 3, 30), DateBasisType.European360), 10);
            // A basis cast from 7 throws NumError.
            Assert.Same(Errors.NumError, ErrorOf(() => DateFunctions.YearFrac(D(2012, 1, 1), D(2012, 7, 30), (DateBasisType)7)));
        }
    }
}
