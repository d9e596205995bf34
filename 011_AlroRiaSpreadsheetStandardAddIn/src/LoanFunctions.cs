/*
 * Computes loan and annuity quantities (payment, future and present value, interest and principal
 * parts, and rate) from a rate, period counts, values and a PaymentType timing flag. Payment,
 * FutureValue and PresentValue are built from the two factor methods. InterestPayment feeds
 * Payment's result into InterestPart, PrincipalPayment subtracts that interest from Payment, and
 * Rate solves FutureValue numerically.
 */
using System;
using System.Diagnostics;
using AlroRia.Spreadsheet.StandardAddIn.Statistics;

namespace AlroRia.Spreadsheet.StandardAddIn
{
    public static class LoanFunctions
    {
        public static double PresentValueInterestFactor(double rate, double periodCount)
        {
            return MathHelper.XPlus1PowerY(rate, periodCount);
        }

        public static double FutureValueInterestFactorsAnnuity(double rate, double periodCount)
        {
            // A zero rate returns periodCount directly instead of dividing by zero; rate 0 with
            // periodCount 12 gives 12.
            if (rate == 0) return periodCount;
            else return MathHelper.XPlus1PowerYMinus1(rate, periodCount) / rate;
        }

        public static double Payment(double rate, double periodCount, double presentValue, double futureValue, PaymentType type)
        {
            // The integer value of type scales the rate here, so type 0 leaves a factor of 1 and
            // type 1 a factor of 1 + rate.
            return (-presentValue * PresentValueInterestFactor(rate, periodCount) - futureValue) /
                ((1 + rate * (int) type) * FutureValueInterestFactorsAnnuity(rate, periodCount));
        }

        // http://www.excelfunctions.net/Excel-Ipmt-Function.html
        public static double InterestPart(double rate, double periodCount, double presentValue, double payment, PaymentType type)
        {
            if ((int) type == 1)
            {
                // With type 1, zero elapsed periods yield zero interest; InterestPayment reaches
                // this for period 1, since it passes periodCount - 1.
                if (periodCount == 0) return 0;
                return -(presentValue * MathHelper.XPlus1PowerY(rate, periodCount - 1) * rate + payment * MathHelper.XPlus1PowerYMinus1(rate, periodCount));
            }
            return -(presentValue * MathHelper.XPlus1PowerY(rate, periodCount) * rate + payment * MathHelper.XPlus1PowerYMinus1(rate, periodCount));
        }

        public static double InterestPayment(double rate, double periodCount, double periodCount2, double presentValue, double futureValue, PaymentType type)
        {
            // The payment uses the full term periodCount2, while periodCount is the single period
            // whose interest is wanted.
            var payment = Payment(rate, periodCount2, presentValue, futureValue, type);
            return InterestPart(rate, periodCount - 1, presentValue, payment, type);
        }

        internal static double FutureValue(double rate, double periodCount, double payment, double presentValue, PaymentType type)
        {
            var pviAvg = PresentValueInterestFactor(rate, periodCount);
            var fviAAvg = FutureValueInterestFactorsAnnuity(rate, periodCount);

            return -(presentValue * pviAvg + payment * (1d + rate*(int)type) * fviAAvg);
        }

        internal static double PresentValue(double rate, double nper, double pmt, double fv, PaymentType type)
        {
            var pviAvg = PresentValueInterestFactor(rate, nper);
            var fviAAvg = FutureValueInterestFactorsAnnuity(rate, nper);

            // http://www.excelfunctions.net/Excel-Pv-Function.html

            if (pviAvg == 0) throw new DivideByZeroException();

            // The division by pviAvg is why a zero factor is rejected with DivideByZeroException
            // just above.
            return (-fv - pmt * (1d + rate*(int)type) * fviAAvg) / pviAvg;
        }

        internal static double Rate(double periodCount, double payment, double presentValue, double futureValue, PaymentType type, double guess)
        {
            // The solver looks for the rate between 0 and 1 at which FutureValue equals the
            // requested futureValue.
            var solver = new BrentSolver(x => FutureValue(x, periodCount, payment, presentValue, type) - futureValue);
            var rate = solver.Solve(0, 1);
            Debug.WriteLine("rate = " + rate +
                "future value = " + FutureValue(rate, periodCount, payment, presentValue, type) + " should be " + futureValue);
            return rate;
        }

        public static object PrincipalPayment(double rate, double per, double nper, double pv, double fv, PaymentType type)
        {
            var payment = Payment(rate, nper, pv, fv, type);
            var interestPayment = InterestPayment(rate, per, nper, pv, fv, type);
            // The principal share of period per is the level payment minus that period's interest
            // share.
            return payment - interestPayment;
        }
    }
}
