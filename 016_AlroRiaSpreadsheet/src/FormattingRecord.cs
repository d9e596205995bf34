using System;
using System.Windows;
using System.Windows.Media;
using AlroRia.Core;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A set of formatting: number format, font, fill, borders, alignment and protection. Cells,
	/// rows and columns share records; a cell record may take what it does not set from a style
	/// record, its parent.
	/// </summary>
	public abstract class FormattingRecord
	{
		public Format Format { get; set; }
		public Font Font { get; set; }
		public Fill Background { get; set; }
		public Borders Borders { get; set; }
		public VerticalCellAlignment VerticalAlignment { get; set; } = VerticalCellAlignment.Bottom;
		public HorizontalCellAlignment? HorizontalAlignment { get; set; }
		// The wrapping is held as a flag and the font family as an object; TextWrapping and
		// FontFamily give them as WPF values.
		private bool _wrap;
		private object _fontFamily;

		public TextWrapping TextWrapping
		{
			get { return _wrap ? TextWrapping.Wrap : TextWrapping.NoWrap; }
			set { _wrap = value != TextWrapping.NoWrap; }
		}
		public int Indentation { get; set; }
		public bool IsLocked { get; set; } = true;

		/// <summary>
		/// Whether the formula is hidden while the sheet is protected.
		/// </summary>
		public bool IsHidden { get; set; }

		/// <summary>
		/// The colour of the text when it is not that of the font.
		/// </summary>
		public SpreadsheetColor Foreground { get; set; }

		/// <summary>
		/// The font family of the text when it is not that of the font (a theme font).
		/// </summary>
		public FontFamily FontFamily
		{
			get { return (FontFamily)_fontFamily; }
			set { _fontFamily = value; }
		}

		public StyleFormattingRecord Parent { get; protected set; }

		public bool IsCellFormatting
		{
			get { return this is CellFormattingRecord; }
		}

		public string FormatCode
		{
			get { return Format != null ? Format.Code : null; }
		}

		// Whether a property group differs from the parent style (always, without parent).
		public bool ApplyNumberFormat { get { return Parent == null || !Equals(Format, Parent.Format); } }
		public bool ApplyFont { get { return Parent == null || !Equals(Font, Parent.Font); } }
		public bool ApplyFill { get { return Parent == null || !Equals(Background, Parent.Background); } }
		public bool ApplyBorder { get { return Parent == null || !Equals(Borders, Parent.Borders); } }
		public bool ApplyProtection { get { return Parent == null || IsLocked != Parent.IsLocked; } }

		public bool ApplyAlignment
		{
			get
			{
				return Parent == null || VerticalAlignment != Parent.VerticalAlignment || HorizontalAlignment != Parent.HorizontalAlignment
					|| _wrap != Parent._wrap || Indentation != Parent.Indentation;
			}
		}

		public void SetCellValue(CellProperty property, object value)
		{
			switch (property)
			{
				case CellProperty.Foreground:
					Foreground = (SpreadsheetColor)value;
					break;
				default:
					throw new NotSupportedException(property.ToString());
			}
		}

		public void CopyFrom(FormattingRecord other)
		{
			Format = other.Format;
			Font = other.Font;
			Background = other.Background;
			Borders = other.Borders;
			VerticalAlignment = other.VerticalAlignment;
			HorizontalAlignment = other.HorizontalAlignment;
			_wrap = other._wrap;
			Indentation = other.Indentation;
			IsLocked = other.IsLocked;
			IsHidden = other.IsHidden;
			Foreground = other.Foreground;
			_fontFamily = other._fontFamily;
			Parent = other.Parent;
		}

		/// <summary>
		/// Records with the same values (and the same parent) are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FormattingRecord;
			return other != null && other.GetType() == GetType() && other.Parent == Parent && FormatCode == other.FormatCode
				&& Equals(Font, other.Font) && Equals(Background, other.Background) && Equals(Borders, other.Borders)
				&& VerticalAlignment == other.VerticalAlignment && HorizontalAlignment == other.HorizontalAlignment
				&& _wrap == other._wrap && Indentation == other.Indentation && IsLocked == other.IsLocked && IsHidden == other.IsHidden
				&& Equals(Foreground, other.Foreground) && Equals(_fontFamily, other._fontFamily);
		}

		public override int GetHashCode()
		{
			return (FormatCode ?? "").GetHashCode() ^ (Font != null ? Font.GetHashCode() : 0) ^ (Background != null ? Background.GetHashCode() : 0);
		}
	}
}
