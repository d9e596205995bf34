/*
 * Holds the fixed table of metric prefixes and their powers of ten, Y (1e24) down to y (1e-24),
 * which GetAll returns.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A metric prefix that CONVERT accepts before a unit name.
	/// </summary>
	class Multiplier {
		/// <summary>
		/// Prefixes are case-sensitive, so M is 1e6 but m is 1e-3; "da" and "e" both give 10.
		/// </summary>
		private static readonly Multiplier[] _all = {
			new Multiplier("Y", 1e24), new Multiplier("Z", 1e21), new Multiplier("E", 1e18),
			new Multiplier("P", 1e15), new Multiplier("T", 1e12), new Multiplier("G", 1e9),
			new Multiplier("M", 1e6), new Multiplier("k", 1e3), new Multiplier("h", 1e2),
			new Multiplier("da", 1e1), new Multiplier("e", 1e1), new Multiplier("d", 1e-1),
			new Multiplier("c", 1e-2), new Multiplier("m", 1e-3), new Multiplier("u", 1e-6),
			new Multiplier("n", 1e-9), new Multiplier("p", 1e-12), new Multiplier("f", 1e-15),
			new Multiplier("a", 1e-18), new Multiplier("z", 1e-21), new Multiplier("y", 1e-24),
		};
		/// <summary>
		/// Private, so the table holds the only instances.
		/// </summary>
		private Multiplier(string prefix, double factor) {
			Prefix = prefix;
			Factor = factor;
		}
		public string Prefix { get; private set; }
		public double Factor { get; private set; }
		public static IEnumerable<Multiplier> GetAll() {
			return _all;
		}
	}
}
