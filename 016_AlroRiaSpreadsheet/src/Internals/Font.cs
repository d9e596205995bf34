using System;
using System.Windows;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// The font of cell text. A font shared by formatting records is frozen: changing it throws
	/// until UnFreeze is called. Fonts with the same values are equal. The family is held as an
	/// object and the weight and style as numbers; the properties give them as WPF values.
	/// </summary>
	public class Font
	{
		private bool _isFrozen;
		private string _name;
		private object _fontFamily;
		// The OpenType weight, 400 normal and 700 bold.
		private int _fontWeight = 400;
		// 0 normal, 1 oblique, 2 italic.
		private int _fontStyle;
		private double _size = 10;
		private UnderlineType _underline;
		private bool _strike;
		private SpreadsheetColor _foreground;
		private int _charset;

		public Font()
		{
		}

		public Font(FontFamily fontFamily)
		{
			_fontFamily = fontFamily;
			_name = fontFamily.Source;
		}

		/// <summary>
		/// A font of the default family set up by the initializer, then frozen.
		/// </summary>
		public Font(Action<Font> initializer)
		{
			initializer(this);
			Freeze();
		}

		/// <summary>
		/// A font of the family changed by the initializer, then frozen.
		/// </summary>
		public Font(FontFamily fontFamily, Action<Font> initializer)
			: this(fontFamily)
		{
			initializer(this);
			Freeze();
		}

		/// <summary>
		/// A copy that can be changed.
		/// </summary>
		public Font Clone()
		{
			var font = (Font)MemberwiseClone();
			font._isFrozen = false;
			return font;
		}

		public void Freeze()
		{
			_isFrozen = true;
		}

		public void UnFreeze()
		{
			_isFrozen = false;
		}

		private void Set<T>(ref T field, T value)
		{
			if (_isFrozen)
				throw new InvalidOperationException("The font is frozen.");
			field = value;
		}

		public string Name { get { return _name; } set { Set(ref _name, value); } }
		public FontFamily FontFamily { get { return (FontFamily)_fontFamily; } set { Set(ref _fontFamily, value); } }
		public FontWeight FontWeight { get { return FontWeight.FromOpenTypeWeight(_fontWeight); } set { Set(ref _fontWeight, value.ToOpenTypeWeight()); } }

		public FontStyle FontStyle
		{
			get { return _fontStyle == 2 ? FontStyles.Italic : _fontStyle == 1 ? FontStyles.Oblique : FontStyles.Normal; }
			set { Set(ref _fontStyle, value == FontStyles.Italic ? 2 : value == FontStyles.Oblique ? 1 : 0); }
		}

		/// <summary>
		/// In points.
		/// </summary>
		public double Size { get { return _size; } set { Set(ref _size, value); } }
		public UnderlineType Underline { get { return _underline; } set { Set(ref _underline, value); } }
		public bool Strike { get { return _strike; } set { Set(ref _strike, value); } }
		public SpreadsheetColor Foreground { get { return _foreground; } set { Set(ref _foreground, value); } }
		public int Charset { get { return _charset; } set { Set(ref _charset, value); } }

		public override bool Equals(object obj)
		{
			var other = obj as Font;
			return other != null && other._name == _name && Equals(other._fontFamily, _fontFamily) && other._fontWeight == _fontWeight
				&& other._fontStyle == _fontStyle && other._size == _size && other._underline == _underline && other._strike == _strike
				&& Equals(other._foreground, _foreground) && other._charset == _charset;
		}

		public override int GetHashCode()
		{
			return (_name ?? "").GetHashCode() ^ _size.GetHashCode() ^ _fontWeight.GetHashCode() ^ (int)_underline;
		}

		public override string ToString()
		{
			return _name + " " + _size + (_fontWeight >= 700 ? " bold" : "") + (_fontStyle == 2 ? " italic" : "");
		}
	}
}
