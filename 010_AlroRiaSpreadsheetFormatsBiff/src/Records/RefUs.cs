using System.Collections.Generic;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A count then that many RefU rectangles, as in the selection of a pane.
	/// </summary>
	internal struct RefUs
	{
		private List<RefU> _items;

		public void CreateItems()
		{
			_items = new List<RefU>();
		}

		public void AddItem(RefU item)
		{
			_items.Add(item);
		}

		public RefU this[int index]
		{
			get { return _items[index]; }
		}

		public void Read(BinaryReader reader)
		{
			CreateItems();
			int count = reader.ReadUInt16();
			for (int i = 0; i < count; i++)
			{
				var item = new RefU();
				item.Read(reader);
				_items.Add(item);
			}
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((ushort)_items.Count);
			foreach (RefU item in _items)
				item.Write(writer);
		}
	}
}
