/*
 * Converts Fahrenheit readings to Fahrenheit, Celsius or Kelvin, so 212 gives 100 Celsius; any
 * other target throws NotSupportedException.
 */
using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	class Farenheit : UnitBase {
		public Farenheit()
			: base("F") {
		}
		public override double ConvertTo(double value, UnitBase other) {
			if (other is Farenheit)
				return value;
			else if (other is Celsius)
				return (value - 32.0) / 1.8;
			else if (other is Kelvin)
				return (value + 459.67) / 1.8;
			throw new NotSupportedException();
		}
	}
}
