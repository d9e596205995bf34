using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Statistics of the numbers of a range; cells holding anything else are left out.
	/// </summary>
	public class CellValueDistribution
	{
		private readonly double[] _numbers;

		public CellValueDistribution(Range range)
		{
			_numbers = range.GetNonEmptyCells().Select(c => c.Value).OfType<double>().ToArray();
		}

		/// <summary>
		/// 0 when there is no number.
		/// </summary>
		public double Average
		{
			get { return _numbers.Length == 0 ? 0 : _numbers.Average(); }
		}
	}
}
