using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A range of one rectangular area.
	/// </summary>
	public abstract class SimpleRange : Range
	{
		public override IEnumerable<SimpleRange> GetSimpleRanges()
		{
			yield return this;
		}
	}
}
