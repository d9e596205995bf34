using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// An outline group of rows or columns, from First to Last, inside its parent; the root group
	/// of a worksheet spans nothing.
	/// </summary>
	public abstract class DimensionGroup
	{
		private readonly List<DimensionGroup> _children = new List<DimensionGroup>();

		protected DimensionGroup(DimensionGroup parent, Dimension first, Dimension last)
		{
			Parent = parent;
			First = first;
			Last = last;
			if (parent != null)
				parent._children.Add(this);
		}

		public DimensionGroup Parent { get; private set; }
		public Dimension First { get; private set; }
		public Dimension Last { get; private set; }
		public IList<DimensionGroup> Children { get { return _children; } }
		public bool IsCollapsed { get; set; }

		/// <summary>
		/// How many groups below this one hold the index.
		/// </summary>
		internal int GetDepth(int index)
		{
			foreach (DimensionGroup child in _children)
				if (child.First.Index <= index && index <= child.Last.Index)
					return 1 + child.GetDepth(index);
			return 0;
		}
	}
}
