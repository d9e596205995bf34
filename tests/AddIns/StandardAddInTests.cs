/*
 * Calls the standard add-in's spreadsheet functions directly and checks their results: logical,
 * information, criteria matching, loan and statistical functions. TestWorkbook is handed to each
 * Criteria so that a date written as text in a criterion can be compared with a date cell as a
 * serial number. Numbers are compared to the stated count of decimals, and bad input is expected
 * to give an error value or to throw.
 */
using System;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.StandardAddIn;
using AlroRia.Spreadsheet.StandardAddIn.Statistics;
using Xunit;

namespace AlroRia.Tests
{
    /// <summary>
    /// Serial dates as the spreadsheet counts them (OLE automation dates).
    /// </summary>
    class TestWorkbook : IWorkbook
    {
        /// <summary>
        /// OLE automation dates count days from 30 December 1899, so 1 January 2020 is 43831.
        /// </summary>
        public double DateTimeToDouble(DateTime dt) { return dt.ToOADate(); }
        public DateTime DoubleToDateTime(double d) { return DateTime.FromOADate(d); }
    }

    public class StandardAddInTests
    {
        [Fact]
        public void LogicalFunctionsShortCircuitAndGiveValueErrorWithoutArguments()
        {
            Assert.Equal("yes", LogicalFunctions.If(true, "yes", "no"));
            Assert.Equal(true, LogicalFunctions.And(true, true));
            Assert.Equal(false, LogicalFunctions.And(true, false));
            Assert.Equal(true, LogicalFunctions.Or(false, true));
            // With no arguments at all, And and Or give the shared #VALUE! error object rather
            // than a truth value.
            Assert.Same(Errors.ValueError, LogicalFunctions.And());
            Assert.Same(Errors.ValueError, LogicalFunctions.Or());
            Assert.Equal(0.0, LogicalFunctions.IfError(Errors.NaError, 0.0));
        }

        [Fact]
        public void InformationFunctionsClassifyValues()
        {
            // Error kinds are numbered as Excel numbers them, with #DIV/0! as 2; a value that is
            // not an error gives #N/A.
            Assert.Equal(2, InformationFunctions.Error_Type(Errors.DivError));
            Assert.Same(Errors.NaError, InformationFunctions.Error_Type(1.0));
            Assert.False(InformationFunctions.IsErr(Errors.NaError));
            Assert.True(InformationFunctions.IsErr(Errors.ValueError));
            // An array counts as an error when one of its elements is one.
            Assert.True(InformationFunctions.IsError(new RowArrayValue(new object[] { 1.0, Errors.RefError })));
            Assert.True(InformationFunctions.IsNa(Errors.NaError));
            Assert.True(InformationFunctions.IsNumber(DateTime.Today));
            Assert.Equal(1, InformationFunctions.N(null, true));
            Assert.Equal(0, InformationFunctions.N(null, "text"));
            // The codes follow Excel's TYPE: an empty value or a number is 1, text 2, a logical 4,
            // an error 16 and an array 64.
            Assert.Equal(new[] { 1, 1, 2, 4, 16, 64 }, new object[] { null, 1.0, "a", true, Errors.NaError, new FuncArray((r, c) => r, 2, 1) }
                .Select(InformationFunctions.Type));
            Assert.Throws<NotSupportedException>(() => InformationFunctions.Type(new object()));
        }

        [Fact]
        public void CriteriaCompareNumbersTextAndEmptyCells()
        {
            var wb = new TestWorkbook();
            Assert.True(new Criteria(wb, ">5").Matches(6.0));
            Assert.False(new Criteria(wb, ">5").Matches("6"));
            Assert.True(new Criteria(wb, 5.0).Matches(5.0));
            Assert.True(new Criteria(wb, "a*c?").Matches("ABCD"));
            // The tilde makes the star a literal character, so "a~*" does not match "ab".
            Assert.False(new Criteria(wb, "a~*").Matches("ab"));
            Assert.True(new Criteria(wb, "<>abc").Matches(3.0));
            // An empty criterion matches an empty cell, while "<>" does not.
            Assert.True(new Criteria(wb, "").Matches(null));
            Assert.False(new Criteria(wb, "<>").Matches(null));
            // The date is written in the current culture's short date format, so it is read the
            // same way.
            Assert.True(new Criteria(wb, "<=" + new DateTime(2020, 1, 2).ToString("d")).Matches(new DateTime(2020, 1, 1)));
        }

        [Fact]
        public void LoanFunctionsPayInterestAndPrincipal()
        {
            // Payment is -P·r/(1-(1+r)^-n): with r = 0.08/12 and n = 10 this is
            // -10000·0.006667/0.064285 ≈ -1037.03; paid at the beginning, it is divided by 1 + r,
            // giving -1030.16.
            Assert.Equal(-1037.03, LoanFunctions.Payment(0.08 / 12, 10, 10000, 0, PaymentType.EndOrNotSpecified), 2);
            Assert.Equal(-1030.16, LoanFunctions.Payment(0.08 / 12, 10, 10000, 0, PaymentType.Beginning), 2);
            Assert.Equal(-100, LoanFunctions.Payment(0, 10, 1000, 0, PaymentType.EndOrNotSpecified), 10);
            // The first period's interest is 8000·0.1/12 ≈ 66.67, negative as money paid out.
            Assert.Equal(-66.67, LoanFunctions.InterestPayment(0.1 / 12, 1, 36, 8000, 0, PaymentType.EndOrNotSpecified), 2);
            Assert.Equal(-64.53, LoanFunctions.InterestPayment(0.1 / 12, 2, 36, 8000, 0, PaymentType.Beginning), 2);
            Assert.Equal(-75.62, (double)LoanFunctions.PrincipalPayment(0.1 / 12, 1, 24, 2000, 0, PaymentType.EndOrNotSpecified), 2);
            Assert.Equal(0.0077014724, LoanFunctions.Rate(48, -200, 8000, 0, PaymentType.EndOrNotSpecified, 0), 8);
            // A rate of -1 leaves 1 + rate at zero.
            Assert.Throws<DivideByZeroException>(() => LoanFunctions.PresentValue(-1, 5, 10, 0, PaymentType.EndOrNotSpecified));
        }

        [Fact]
        public void DistributionsAndChiSquareTest()
        {
            var test = new ChiSquareTest();
            // The first array is the expected counts: (3-2)²/2 + (1-2)²/2 = 1, which with one
            // degree of freedom has a p-value of 0.3173.
            Assert.Equal(1, test.ChiSquare(new[] { 2.0, 2 }, new[] { 3.0, 1 }), 12);
            Assert.Equal(0.3173105079, test.Test(new[] { 2.0, 2 }, new[] { 3.0, 1 }), 9);
            Assert.Throws<ArgumentException>(() => test.Test(new[] { 2.0, 0 }, new[] { 3.0, 1 }));
            Assert.Equal(0.7079289200, Statistician.ErrorFunction(0.745), 9);

            // Here the population is 20 with 8 successes, and 4 are drawn: P(1) =
            // 8·C(12,3)/C(20,4) = 1760/4845, and P(0) = 495/4845 ≈ 0.1022, so P(X ≤ 1.7) = P(X ≤
            // 1) ≈ 0.4654.
            var h = new HyperGeometricDistribution(20, 8, 4);
            Assert.Equal(0.3632610939, h.Probability(1), 9);
            Assert.Equal(0.4654282766, h.CumulativeProbability(1.7), 9);
            Assert.Equal(1, h.UpperCumulativeProbability(0), 12);
            // P(X ≤ 0) ≈ 0.102 is at most 0.4, but P(X ≤ 1) ≈ 0.465 is above it, so the answer is
            // 0.
            Assert.Equal(0, h.InverseCumulativeProbability(0.4));
            Assert.Throws<ArgumentOutOfRangeException>(() => h.InverseCumulativeProbability(1.5));
            Assert.Throws<ArgumentOutOfRangeException>(() => new HyperGeometricDistribution(5, 8, 4));
        }
    }
}
