using System.Collections.Generic;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A count then that many rectangles of cells, as in the selection of a pane.
	/// </summary>
	internal struct RefUs
	{
		private List<RangeAddress8> _items;

		public void CreateItems()
		{
			_items = new List<RangeAddress8>();
		}

		public void AddItem(RangeAddress8 item)
		{
			_items.Add(item);
		}

		public RangeAddress8 this[int index]
		{
			get { return _items[index]; }
		}

		public void Read(BinaryReader reader)
		{
			CreateItems();
			int count = reader.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				var item = new RangeAddress8();
				item.Read(reader);
				_items.Add(item);
			}
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)_items.Count);
			foreach (RangeAddress8 item in _items)
				item.Write(writer);
		}
	}
}
