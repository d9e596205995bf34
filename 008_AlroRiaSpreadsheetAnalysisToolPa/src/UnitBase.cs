namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A unit that CONVERT knows by Name.
	/// </summary>
	abstract class UnitBase {
		protected UnitBase(string name) {
			Name = name;
		}
		public string Name { get; private set; }
		/// <summary>
		/// Converts value in this unit to other; a unit of another group throws
		/// NotSupportedException.
		/// </summary>
		public abstract double ConvertTo(double value, UnitBase other);
	}
}
