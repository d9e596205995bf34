/*
 * Applies each operation to every listed part in order: offsetting rebuilds the list, ranges merge
 * into one composite range, and text joins the parts.
 */
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to several areas, written (A1:B2,D4).
	/// </summary>
	public class CompositeRangeReference : RangeReference
	{
		private readonly List<RangeReference> _references;

		public CompositeRangeReference(IEnumerable<RangeReference> references)
		{
			// The sequence is copied into a new list, so later changes to the source don't reach
			// it.
			_references = references.ToList();
		}

		public IList<RangeReference> References { get { return _references.AsReadOnly(); } }

		/// <summary>
		/// The first part's sheet stands for the whole reference.
		/// </summary>
		public override Worksheet Worksheet { get { return _references[0].Worksheet; } }

		public override RangeReference Offset(CellRelativeAddress offset)
		{
			return new CompositeRangeReference(_references.Select(r => r.Offset(offset)));
		}

		public override Range GetRange(Cell context)
		{
			// Splitting each part into simple ranges keeps nested composites flat.
			return new CompositeRange(_references.SelectMany(r => r.GetRange(context).GetSimpleRanges()));
		}

		internal override string GetText(Cell context)
		{
			return "(" + string.Join(",", _references.Select(r => r.GetText(context)).ToArray()) + ")";
		}
	}
}
