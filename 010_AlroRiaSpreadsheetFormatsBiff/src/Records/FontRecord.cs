namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	using System;
using System.IO;
using System.Windows;
	using System.Windows.Media;

using AlroRia.Spreadsheet.Internals;
	using AlroRia.Spreadsheet;
	using AlroRia.Core;
	using AlroRia.Drawing;

	using System.Diagnostics.Contracts;

	/// <summary>
	///   <para>Defines the font used to display text strings in a cell.</para>
	/// </summary>
	/// <remarks>[ECMA-376.4] Part 4, p. 463.</remarks>
	internal sealed class FontRecord : WorkbookLevelRecord
	{
		#region Properties and Constructors
		/// <summary>
		/// 	<para>The black color for text in automatic number format category.</para>
		/// </summary>
		public const int BlackColorIndex = 0x7FFF;
		/// <summary>
		///   <para>Index to a color palette entry that shall be used for the text color of the current font.</para>
		/// </summary>
		/// <notes>This value shall be a valid color index. If this record is part of the Fonts collection in the Styles Part,
		///   then this value shall be ignored.</notes>
		IcvFont _colorIndex = IcvFont.Default;
		/// <summary>
		///   <para>The name of the font family.</para>
		/// </summary>
		ShortXLUnicodeString _name;
		/// <summary>
		///   <para>Font weight (100-1000)</para>
		/// </summary>
		ushort _fontWeight = 400;
		/// <summary>
		///   <para>Not used</para>
		/// </summary>
		byte _notUsed = 0x8a;
		/// <summary>
		///   <para>A byte value specifying character set</para>
		/// </summary>
		public byte CharSet { get; set; }

		public byte FontFamily { get; private set; }

		public UnderlineType UnderlineType { get; private set; }

		public VerticalRunAlignment VerticalRunAlignment { get; private set; }

		/// <summary>
		///   <para>The height of the glphy in points.</para>
		/// </summary>
		public double HeightInPoints { get; set; }

		public bool IsStruckOut { get; private set; }

		public bool IsUnderlined { get; set; }

		public bool IsItalic { get; set; }

		public bool IsBold { get; set; }

		#endregion
		#region RecordType
		internal override BiffRecordType RecordType { get { return BiffRecordType.Font; } }

		public string Name
		{
			get
			{
				return (string)_name;
			}
			set
			{
				_name = (ShortXLUnicodeString)value;
			}
		}
		#endregion

		/// <summary>
		///   <para>Specifies flags for the font effects or style</para>
		///   <para>ECMA-376 Part 4 — Markup Language Reference, 2.4.37 p. 468</para>
		/// </summary>
		[Flags]
		enum FontFlags : uint
		{
			/// <summary>
			///   <para>Bold will be applied if fBold is set</para>
			/// </summary>
			Bold = 0x00000001,
			/// <summary>
			///   <para>Italic will be applied if fItalic is set</para>
			/// </summary>
			Italic = 0x00000002,
			/// <summary>
			///   <para>Underline will be applied if fUnderline is set</para>
			/// </summary>
			Underlined = 0x00000004,
			/// <summary>
			///   <para>Strikethrough will be applied if fStruckOut is set</para>
			/// </summary>
			StruckOut = 0x00000008,
		}

		#region Construction/Destruction
		public FontRecord()
		{
			this.FontFamily = 0x02;
		}

		public FontRecord(Font font, BiffWriterWorkbookContext context)
		{
			//set font name if not specified
			string name;
			if (font.Name != null)
				name = font.Name;
			else if (font.FontFamily != null)
				name = font.FontFamily.Source;
			else if (context.Workbook.Theme.FontScheme != null)
				name = context.Workbook.Theme.FontScheme.MinorFont.Latin.Source;
			else
				name = "Arial";

			this._name = (ShortXLUnicodeString)name;

			// Only exactly Bold counts; other heavy weights keep weight 400 and the bold flag off.
			this.IsBold = font.FontWeight == FontWeights.Bold;

			if (this.IsBold)
				this._fontWeight = 700;

			this.IsItalic = font.FontStyle == FontStyles.Italic;
			this.HeightInPoints = font.Size;
			this.IsUnderlined = font.Underline != UnderlineType.None;
			this.UnderlineType = font.Underline;
			this.IsStruckOut = font.Strike == true;

			IndexedColor idxColor = font.Foreground as IndexedColor;
			if (idxColor != null)
				_colorIndex = (IcvFont)idxColor.Index;
		}
		#endregion
		#region Serialization

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;

			// Height is stored in twentieths of a point, e.g. 11 pt becomes 220; the fraction is
			// truncated.
			writer.Write((ushort)(this.HeightInPoints * 20.0));

			FontFlags flags = 0;

			if (this.IsBold) flags |= FontFlags.Bold;
			if (this.IsItalic) flags |= FontFlags.Italic;
			if (this.IsUnderlined) flags |= FontFlags.Underlined;
			if (this.IsStruckOut) flags |= FontFlags.StruckOut;

			writer.Write((ushort)flags);
			writer.Write((ushort)this._colorIndex);
			writer.Write(this._fontWeight);
			writer.Write((ushort)this.VerticalRunAlignment);
			writer.Write((byte)this.UnderlineType);
			writer.Write(this.FontFamily);
			writer.Write(this.CharSet);
			writer.Write(this._notUsed);
			// Font names are always written in two-byte form.
			this._name.Write(context, true);
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			var initialPos = context.BaseStream.Position;

			// Converts twentieths back to points, e.g. 220 gives 11.0.
			this.HeightInPoints = context.ReadUInt16() / 20.0;

			FontFlags flags = (FontFlags)context.ReadUInt16();

			this.IsBold = (flags & FontFlags.Bold) != 0;
			this.IsItalic = (flags & FontFlags.Italic) != 0;
			this.IsUnderlined = (flags & FontFlags.Underlined) != 0;
			this.IsStruckOut = (flags & FontFlags.StruckOut) != 0;

			this._colorIndex = (IcvFont)context.ReadUInt16();

			this._fontWeight = context.ReadUInt16();

			this.VerticalRunAlignment = (VerticalRunAlignment)context.ReadUInt16();
			this.UnderlineType = (UnderlineType)context.ReadByte();
			this.FontFamily = context.ReadByte();
			this.CharSet = context.ReadByte();
			this._notUsed = context.ReadByte();
			this._name.Read(context.Reader);

			string name = (string)this._name;
			Contract.Assert(name != null);
			var finalPos = context.BaseStream.Position;
			Contract.Assert(finalPos - initialPos == length);

			// Seeks to the record end so the next record starts at the right place even if the
			// name read fell short or overran.
			context.BaseStream.Position = initialPos + length;
			finalPos = context.BaseStream.Position;
			Contract.Assert(finalPos - initialPos == length);
		}
		#endregion
		#region Apply

		/// <summary>
		/// Not read or changed by the code here.
		/// </summary>
		static int fontCount = 0;
		private Font toFont(BiffReaderWorkbookContext context)
		{
			Font result = new Font();
			// The font is unfrozen to set its properties and frozen again before it is shared.
			result.UnFreeze();

			result.Charset = (int)CharSet;

			if (IsItalic) result.FontStyle = FontStyles.Italic;
			if (IsBold) result.FontWeight = FontWeights.Bold;
			if (IsStruckOut) result.Strike = true;
			// A non-None underline type sets the underline even when the flag bit is clear.
			if (IsUnderlined || UnderlineType != UnderlineType.None) result.Underline = this.UnderlineType;
			result.Name = (string)this._name;
			if (result.Name != null)
				result.FontFamily = new FontFamily(result.Name);

			result.Size = this.HeightInPoints;

			// The automatic black index leaves the foreground unset instead of looking it up in
			// the palette.
			if (_colorIndex != (IcvFont)(ushort)BlackColorIndex)
				result.Foreground = (SpreadsheetColor)context.GetColor(_colorIndex);

			result.Freeze();
			return result;
		}

		public override void Apply(BiffReaderWorkbookContext ctx)
		{
			ctx.AddFont(this.toFont(ctx));
		}
		#endregion
	}
}
