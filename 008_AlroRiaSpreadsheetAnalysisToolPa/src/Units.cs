/*
 * Builds a static registry of measurement units on first use and resolves units by name. The
 * UnitsList getter creates the list and registers each base unit, followed by units defined by a
 * factor relative to that base. AddUnit can also append one variant per Multiplier for a unit.
 * UnitTable indexes the finished list by Name on first access, and GetUnit looks names up there,
 * returning null when a name is absent.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	class Units {
		/// <summary>
		/// Created only inside UnitsList; AddUnit appends to this field directly.
		/// </summary>
		private static List<UnitBase> _units;
		private static Dictionary<string, UnitBase> unitTable;
		private static List<UnitBase> UnitsList {
			get {
				if (_units == null) {
					// Must be assigned before the first AddUnit call, because AddUnit appends to
					// _units.
					_units = new List<UnitBase>();

					//Length
					Unit m = new Unit("m");
					AddUnit(m, true);

					Unit inch = new Unit("in", 0.0254, m);
					AddUnit(inch, false);

					// Derived from the inch factor: 0.0254 * 12 = 0.3048 metres.
					Unit ft = new Unit("ft", inch.Factor * 12, m);
					AddUnit(ft, false);

					Unit yd = new Unit("yd", 0.9144000003, m);
					AddUnit(yd, false);

					Unit mi = new Unit("mi", 1609.344, m);
					AddUnit(mi, false);

					AddUnit(new Unit("ang", 1e-10, m), false);
					AddUnit(new Unit("Pica", 0.0003527777777778, m), false);
					AddUnit(new Unit("Nmi", 1852, m), false);

					//Weight and Mass
					Unit gram = new Unit("g");
					AddUnit(gram, true);
					AddUnit(new Unit("sg", 14593.8424189287, gram), false);
					AddUnit(new Unit("lbm", 453.592309748811, gram), false);
					AddUnit(new Unit("u", 1.66053100460465E-24, gram), false);
					AddUnit(new Unit("ozm", 28.3495152079732, gram), false);

					//Volume
					Unit l = new Unit("l");
					AddUnit(l, true);
					AddUnit(new Unit("tsp", 0.0049299940840071, l), false);
					// Most volume factors are multiples of the teaspoon factor, for example a cup
					// is 48 * 0.0049299940840071 ≈ 0.23664 litres.
					AddUnit(new Unit("tbs", 3d * 0.0049299940840071, l), false);
					AddUnit(new Unit("oz", 6d * 0.0049299940840071, l), false);
					AddUnit(new Unit("cup", 48d * 0.0049299940840071, l), false);
					AddUnit(new Unit("pt", 96d * 0.0049299940840071, l), false);
					AddUnit(new Unit("qt", 2d * 96d * 0.0049299940840071, l), false);
					AddUnit(new Unit("gal", 4d * 2 * 96d * 0.0049299940840071, l), false);
					AddUnit(new Unit("us_pt", 0.473279432064682, l), false);
					AddUnit(new Unit("uk_pt", 0.568260698087162, l), false);
					AddUnit(new Unit("lt", 1, l), false);

					//Energy

					Unit J = new Unit("J");
					AddUnit(J, true);
					AddUnit(new Unit("e", 1.000000480657e-07, J), true);

					AddUnit(new Unit("c", 4.18399101363672, J), true);
					AddUnit(new Unit("cal", 4.18679484613929, J), true);
					AddUnit(new Unit("eV", 1.60219000146921E-19, J), true);
					AddUnit(new Unit("HPh", 2.6845174131617e+06, J), false);
					AddUnit(new Unit("Wh", 3599.9982055472, J), true);
					AddUnit(new Unit("flb", 0.0421400003236424, J), false);
					AddUnit(new Unit("BTU", 1055.05813786749, J), false);



					//Time
					Unit sec = new Unit("sec");
					AddUnit(sec, true);
					AddUnit(new Unit("yr", 31557600, sec), false);
					AddUnit(new Unit("day", 86400, sec), false);
					AddUnit(new Unit("hr", 3600, sec), false);
					AddUnit(new Unit("mn", 60, sec), false);

					//Power

					Unit W = new Unit("W");
					AddUnit(W, true);
					AddUnit(new Unit("HP", 745.701, W), false);

					//Pressure 
					Unit Pa = new Unit("Pa");
					AddUnit(Pa, true);
					AddUnit(new Unit("atm", 101324.996583, Pa), false);
					AddUnit(new Unit("at", 101324.996583, Pa), false);
					AddUnit(new Unit("1", 1, Pa), false);
					AddUnit(new Unit("mmHg", 133.322363925, Pa), false);

					//Force
					Unit N = new Unit("N");
					AddUnit(N, true);
					AddUnit(new Unit("dyn", 1e-05, N), true);
					AddUnit(new Unit("lbf", 4.448222, N), false);

					//Magnetism 
					Unit T = new Unit("T");
					AddUnit(T, true);
					Unit ga = new Unit("ga", 0.0001, T);
					// A derived unit can still take multiplier variants, which then wrap ga rather
					// than the base T.
					AddUnit(ga, true);


					//Temperature 
					AddUnit(new Kelvin(), false);
					AddUnit(new Celsius(), false);
					AddUnit(new Farenheit(), false);

				}
				return _units;
			}
		}
		public static Dictionary<string, UnitBase> UnitTable {
			get {
				if (unitTable == null) {
					// Dictionary.Add throws ArgumentException on a repeated key, so every
					// registered name, multiplier variants included, must be distinct.
					unitTable = new Dictionary<string, UnitBase>();
					foreach (UnitBase ub in UnitsList)
						unitTable.Add(ub.Name, ub);
				}
				return unitTable;
			}
		}
		
		private static void AddUnit(UnitBase u, bool withMultipliers) {
			_units.Add(u);
			// Each variant wraps u in a new Unit, so u must be a Unit for the cast to succeed.
			// Variants are added with false, so they receive no further multipliers.
			if (withMultipliers)
				foreach (Multiplier m in Multiplier.GetAll())
					AddUnit(new Unit(m, (Unit)u), false);
		}
		public static UnitBase GetUnit(string name) {
			UnitBase result = null;
			// TryGetValue leaves result null for an unknown name. A null name throws
			// ArgumentNullException.
			UnitTable.TryGetValue(name, out result);
			return result;
		}
		
	}
}
