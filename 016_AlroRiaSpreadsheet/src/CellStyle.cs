using System;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A named set of formatting that cells refer to: a built-in style (Normal, Comma, ...) known
	/// by its id, or a user style known by its name.
	/// </summary>
	public class CellStyle
	{
		private static readonly string[] BuiltInNames =
		{
			"Normal", "RowLevel_", "ColLevel_", "Comma", "Currency", "Percent", "Comma [0]", "Currency [0]",
			"Hyperlink", "Followed Hyperlink", "Note", "Warning Text", "Emphasis 1", "Emphasis 2", "Emphasis 3",
			"Title", "Heading 1", "Heading 2", "Heading 3", "Heading 4", "Input", "Output", "Calculation",
			"Check Cell", "Linked Cell", "Total", "Good", "Bad", "Neutral", "Accent1", "20% - Accent1",
			"40% - Accent1", "60% - Accent1", "Accent2", "20% - Accent2", "40% - Accent2", "60% - Accent2",
			"Accent3", "20% - Accent3", "40% - Accent3", "60% - Accent3", "Accent4", "20% - Accent4",
			"40% - Accent4", "60% - Accent4", "Accent5", "20% - Accent5", "40% - Accent5", "60% - Accent5",
			"Accent6", "20% - Accent6", "40% - Accent6", "60% - Accent6", "Explanatory Text",
		};

		private StyleFormattingRecord _record;

		/// <summary>
		/// A style whose built-in id is set next.
		/// </summary>
		public CellStyle()
		{
		}

		public CellStyle(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public byte? BuiltInId { get; private set; }

		public bool IsBuiltIn
		{
			get { return BuiltInId.HasValue; }
		}

		public StyleFormattingRecord Record
		{
			get { return _record; }
			set
			{
				_record = value;
				if (value != null)
					value.Style = this;
			}
		}

		/// <summary>
		/// Makes this the built-in style of the id, named as the application names it.
		/// </summary>
		public void SetBuiltInId(byte id, Workbook workbook)
		{
			BuiltInId = id;
			Name = id < BuiltInNames.Length ? BuiltInNames[id] : "Style " + id;
		}

		public bool SameName(CellStyle other)
		{
			return string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
