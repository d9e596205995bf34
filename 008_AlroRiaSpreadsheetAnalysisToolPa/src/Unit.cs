using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A unit that is a fixed multiple (Factor) of the base unit of its group.
	/// </summary>
	class Unit : UnitBase {
		private readonly Unit _base;
		/// <summary>
		/// A base unit: the group's own unit, with factor 1.
		/// </summary>
		public Unit(string name)
			: this(name, 1, null) {
		}
		public Unit(string name, double factor, Unit baseUnit)
			: base(name) {
			Factor = factor;
			_base = baseUnit == null ? this : baseUnit._base;
		}
		/// <summary>
		/// A prefixed unit, e.g. km from k and m.
		/// </summary>
		public Unit(Multiplier multiplier, Unit unit)
			: this(multiplier.Prefix + unit.Name, multiplier.Factor * unit.Factor, unit) {
		}
		public double Factor { get; private set; }
		public override double ConvertTo(double value, UnitBase other) {
			var unit = other as Unit;
			if (unit == null || unit._base != _base)
				throw new NotSupportedException();
			return value * Factor / unit.Factor;
		}
	}
}
