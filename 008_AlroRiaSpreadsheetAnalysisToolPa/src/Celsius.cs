/*
 * Converts Celsius to Celsius, Fahrenheit or Kelvin: 100 gives 212 and 373.15.
 */
using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	class Celsius : UnitBase {
		public Celsius()
			: base("C") {
		}
		public override double ConvertTo(double value, UnitBase other) {
			if (other is Celsius)
				return value;
			else if (other is Farenheit)
				return value * 1.8 + 32.0;
			else if (other is Kelvin)
				return value + 273.15;
			// Any other unit throws.
			throw new NotSupportedException();
		}
	}
}
