using System;
using System.Collections.Generic;

namespace AlroRia.Chart.Internals
{
	/// <summary>
	/// A series whose numeric values can be listed, telling when they change.
	/// </summary>
	public interface INumericValuesProvider
	{
		IEnumerable<NumericValue> GetValues();

		event EventHandler ValueChanged;
	}
}
