/*
 * Converts Kelvin to Kelvin, Celsius or Fahrenheit: 373.15 gives 100 and 212.
 */
using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	class Kelvin : UnitBase {
		public Kelvin()
			: base("K") {
		}
		public override double ConvertTo(double value, UnitBase other) {
			if (other is Kelvin)
				return value;
			else if (other is Celsius)
				return value - 273.15;
			else if (other is Farenheit)
				return value * 1.8 - 459.67;
			// Any other unit throws.
			throw new NotSupportedException();
		}
	}
}
