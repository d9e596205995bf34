using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The areas of a range: a count then that many Ref8U rectangles [MS-XLS 2.5.240].
	/// </summary>
	internal class SqRefU
	{
		private readonly List<Ref8U> _refs = new List<Ref8U>();

		public static SqRefU FromRange(Range range)
		{
			return FromRangeAddress(range.GetSimpleRanges().Select(r => r.Address));
		}

		public static SqRefU FromRangeAddress(IEnumerable<RangeAddress> addresses)
		{
			var result = new SqRefU();
			result._refs.AddRange(addresses.Select(a => (Ref8U)a));
			return result;
		}

		/// <summary>
		/// One area gives a simple range, several a composite one.
		/// </summary>
		public Range ToRange(Worksheet worksheet)
		{
			List<SimpleRange> ranges = _refs.Select(r => (SimpleRange)CellsRange.Create(worksheet, (RangeAddress)r)).ToList();
			if (ranges.Count == 1)
				return ranges[0];
			return new CompositeRange(ranges);
		}

		public void Read(BinaryReader reader)
		{
			_refs.Clear();
			int count = reader.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				var item = new Ref8U();
				item.Read(reader);
				_refs.Add(item);
			}
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)_refs.Count);
			foreach (Ref8U item in _refs)
				item.Write(writer);
		}
	}
}
