using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	internal static class SolverUtils {
		/// <summary>
		/// Finds x in [min, max] with f(x) = 0 by bisection, to within accuracy. A function that
		/// does not change sign between the bounds gives #NUM!.
		/// </summary>
		public static double Solve(DoubleFunction f, double min, double max, double accuracy) {
			double fmin = f(min), fmax = f(max);
			if (fmin == 0) return min;
			if (fmax == 0) return max;
			if ((fmin < 0) == (fmax < 0))
				throw new ErrorException(Errors.NumError);
			while (max - min > accuracy) {
				double mid = (min + max) / 2;
				double fmid = f(mid);
				if (fmid == 0) return mid;
				if ((fmid < 0) == (fmin < 0)) {
					min = mid;
					fmin = fmid;
				} else
					max = mid;
			}
			return (min + max) / 2;
		}
	}
}
