using System;
using System.IO;
using AlroRia.Core;
using AlroRia.Spreadsheet.Internals;
using System.Windows;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class XFRecord : WorkbookLevelRecord
	{
		#region Members

		private CellXF CellXF;
		private ushort _fontId;
		private bool _isLocked;
		private ushort _numberFormatId;
		private bool _isHidden;
		internal XFRecordType _type;
		internal int _parentXfId;
		internal FormatUsedAttributes Flags;

		private bool _f123Prefix;
		private static int count;
		private static int counter = 0;

		internal FormattingRecord origin;

		private XfExtRecord _extRecord;
		
		#endregion

		#region Properties

		private ushort ABCDAndParent
		{
			get
			{
				ushort abcd = 0;

				if (this._isLocked)
					abcd = (ushort)(abcd | (ushort)0x0001);
				if (this._isHidden)
					abcd = (ushort)(abcd | (ushort)0x0002);
				if (this._type == XFRecordType.Style)
					abcd = (ushort)(abcd | (ushort)0x0004);
				if (this._f123Prefix)
					abcd = (ushort)(abcd | (ushort)0x0008);

				abcd = (ushort)(abcd | (ushort)(this._parentXfId << 4));

				return abcd;
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.XF; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			var writer = context.Writer;

			WriteContentToWriter(writer);

			context.XFRecords.Add(this);
		}

		private void WriteContentToWriter(BinaryWriter writer)
		{
			writer.Write(this.FontId);
			writer.Write(this._numberFormatId);
			writer.Write(this.ABCDAndParent);
			this.CellXF.Write(writer, ExtRecord != null);
		}

		public ushort FontId
		{
			get
			{
				return _fontId;
			}
			set
			{
				_fontId = value;
			}
		}

		#endregion

		#region MyRegion

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.FontId = context.ReadUInt16();
			Contract.Assert(FontId != 4);
			_numberFormatId = context.ReadUInt16();
			var attrs = context.ReadUInt16();
			_isLocked = !((attrs & 0x0001) == 0);
			_isHidden = !((attrs & 0x0002) == 0);
			_type = (attrs & 0x0004) != 0 ? XFRecordType.Style : XFRecordType.Cell;
			_f123Prefix = !((attrs & 0x0008) == 0);
			this._parentXfId = (attrs & 0xFFF0) >> 4;
			Contract.Assert(this.ABCDAndParent == attrs);

			this.CellXF.Read(context.Reader);

			context.XFRecords.Add(this);
		}

		#endregion

		#region Conversio

		internal FormattingRecord ToFormattingRecord(BiffReaderWorkbookContext context)
		{
			FormattingRecord record;

			switch (this._type)
			{
				case XFRecordType.Cell:
					record = new CellFormattingRecord();
					break;
				case XFRecordType.Style:
					record = new StyleFormattingRecord();
					break;
				default:
					throw new NotSupportedException();
			}

			string formatCode;
			if (this._numberFormatId <= 163)
				record.Format = StandardFormats.GetFormat(_numberFormatId);
			else
			{
				if (context.FormatTable.TryGetValue(_numberFormatId, out formatCode))
				{
					record.Format = Format.Parse(formatCode);
				}
			}

			var gradient = GetExtendedPropertyValue<XFExtGradient>(ExtPropType.GradientFill);
			if (gradient != null)
			{
				record.Background = gradient.ToFill();
			}
			else if (this.CellXF._backgroundPattern != BackgroundPattern.None)
			{
				SpreadsheetColor backgroundColor = context.GetColor(this.CellXF.icvBack, IcvXF.DefaultBackground);
				SpreadsheetColor foregroundColor = context.GetColor(this.CellXF.IcvFore, IcvXF.DefaultForeground);

				if (ExtRecord != null)
				{
					FullColorExt ext;

					ext = ExtRecord.GetPropertyValue<FullColorExt>(ExtPropType.BackgroundColor);
					if (ext != null)
						backgroundColor = ext.ToColor();

					ext = ExtRecord.GetPropertyValue<FullColorExt>(ExtPropType.ForegroundColor);
					if (ext != null)
						foregroundColor = ext.ToColor();
				}


				record.Background = new PatternFill(foregroundColor, backgroundColor, ConvertFromBiff(CellXF._backgroundPattern));
			}
			else
				record.Background = new PatternFill(PatternType.None);

			record.VerticalAlignment = CellXF.alcV;
			record.HorizontalAlignment = CellXF.alc;
			if (CellXF.fWrap) record.TextWrapping = System.Windows.TextWrapping.Wrap;

			var font = context.GetFont(this.FontId);
			record.Font = font;

			if (this.hasBorders)
			{
				Borders borders = new Borders();
				borders.Right = this.CreateBorder(CellXF.dgRight, CellXF.icvRight, ExtPropType.RightBorderColor, context);
				borders.Left = CreateBorder(this.CellXF.dgLeft, this.CellXF.icvLeft, ExtPropType.LeftBorderColor, context);
				borders.Top = CreateBorder(this.CellXF.dgTop, this.CellXF.icvTop, ExtPropType.TopBorderColor, context);
				borders.Bottom = CreateBorder(this.CellXF.dgBottom, this.CellXF.icvBottom, ExtPropType.BottomBorderColor, context);
				borders.Diagonal = CreateBorder(this.CellXF.dgDiag, this.CellXF.icvDiag, ExtPropType.DiagonalBorderColor, context);

				record.Borders = borders;
			}

			var foreground = GetExtendedPropertyValue<FullColorExt>(ExtPropType.CellTextColor);
			if (foreground != null)
				record.SetCellValue(CellProperty.Foreground, foreground.ToColor());

			var colorScheme = GetExtendedPropertyValue<IntExt>(ExtPropType.FontScheme);
			if (colorScheme != null)
			{
				var cs = (FontSchemeType)colorScheme.Value;
				switch (cs)
				{
					case FontSchemeType.None:
						break;
					case FontSchemeType.Major:
						record.FontFamily = context.Workbook.Theme.FontScheme.MajorFont.Latin;
						break;
					case FontSchemeType.Minor:
						record.FontFamily = context.Workbook.Theme.FontScheme.MinorFont.Latin;
						break;
					default:
						throw new NotSupportedException();
				}
			}

			var indentation = GetExtendedPropertyValue<IntExt>(ExtPropType.Indentation);
			if (indentation != null)
			{
				record.Indentation = indentation.Value;
			}

			if (_type == XFRecordType.Cell && _parentXfId > 0 && _parentXfId != 0x0FFF)
			{
				var cell = (CellFormattingRecord)record;
				cell.SetParent(context.GetStyleFormattingRecord(this._parentXfId));
				cell.ApplyForParent();
			}

			return record;
		}

		public T GetExtendedPropertyValue<T>(ExtPropType propertyId) where T : ExtPropValueBase
		{
			if (ExtRecord == null)
				return null;

			return ExtRecord.GetPropertyValue<T>(propertyId);
		}

		private Border CreateBorder(BorderStyle style, IcvXF color, ExtPropType extendedProperty, BiffReaderWorkbookContext context)
		{
			SpreadsheetColor c;
			var borderColor = GetExtendedPropertyValue<FullColorExt>(extendedProperty);
			if (borderColor != null)
				c = borderColor.ToColor();
			else
			{
				c = style != BorderStyle.None ? context.GetColor(color) : context.GetColor(color, IcvXF.NoBorder);
			}
			if (style == BorderStyle.None && c == null)
				return null;
			return new Border(style, c);
		}

		private bool hasBorders
		{
			get
			{
				return CellXF.fAtrBdr || GetBorderStyles().Any(s => s != BorderStyle.None);
			}
		}

		private IEnumerable<BorderStyle> GetBorderStyles()
		{
			yield return CellXF.dgBottom;
			yield return CellXF.dgDiag;
			yield return CellXF.dgLeft;
			yield return CellXF.dgRight;
			yield return CellXF.dgTop;
		}

		#endregion

		public XfExtRecord ExtRecord
		{
			get { return _extRecord; }
			set
			{
				Contract.Assert(value != null);
				_extRecord = value;
				_extRecord.XFRecord = this;
			}
		}

		#region Creation

		internal static XFRecord FromFormattingRecord(FormattingRecord record, BiffWriterWorkbookContext context)
		{
			var type = record is CellFormattingRecord ? XFRecordType.Cell : XFRecordType.Style;
			var result = new XFRecord();

			result.origin = record;

			context.GetRecords(type).Add(record);

			result.CellXF.fAtrFnt = record.ApplyFont;
			result.CellXF.fAtrBdr = record.ApplyBorder || (record.Parent == null && record.IsCellFormatting && record.Borders != null);
			result.CellXF.fAtrAlc = record.ApplyAlignment;
			result.CellXF._fAtrNum = record.ApplyNumberFormat;
			result.CellXF.fAtrPat = record.ApplyFill;
			result.CellXF.fAtrProt = record.ApplyProtection;

			result._type = type;
			result._numberFormatId = context.GetExistingCodeId(record.FormatCode);
			if (record.IsLocked) result._isLocked = record.IsLocked;

			if (record.Background is PatternFill)
			{
				var pattern = (PatternFill)record.Background;
				result.CellXF.icvBack = context.GetColor(pattern.BackgroundColor, IcvXF.DefaultBackground);
				result.CellXF.IcvFore = context.GetColor(pattern.ForegroundColor, IcvXF.DefaultForeground);
#if DEBUG
				TestConverters();
#endif
				result.CellXF._backgroundPattern = ConvertToBiff(pattern.Type);
			}

			result.CellXF.alcV = record.VerticalAlignment;
			if (record.HorizontalAlignment.HasValue)
			{
				result.CellXF.alc = record.HorizontalAlignment.GetValueOrDefault();
			}
			else
			{
				result.CellXF.alc = HorizontalCellAlignment.General;
			}
			result.CellXF.fWrap = record.TextWrapping != TextWrapping.NoWrap;

			if (record.Font != null)
			{
				var fontId = context.GetFontId(record.Font);
				if (fontId == 0x0004)
					fontId++;
				result.FontId = fontId;
			}
			if (record.Borders != null)
			{
				var borders = record.Borders;
				SetBorder(context, borders, b => b.Left, s => result.CellXF.dgLeft = s, c => result.CellXF.icvLeft = (IcvXF)c);
				SetBorder(context, borders, b => b.Right, s => result.CellXF.dgRight = s, c => result.CellXF.icvRight = (IcvXF)c);
				SetBorder(context, borders, b => b.Top, s => result.CellXF.dgTop = s, c => result.CellXF.icvTop = (IcvXF)c);
				SetBorder(context, borders, b => b.Bottom, s => result.CellXF.dgBottom = s, c => result.CellXF.icvBottom = (IcvXF)c);
				SetBorder(context, borders, b => b.Diagonal, s => result.CellXF.dgDiag = s, c => result.CellXF.icvDiag = (IcvXF)c);
			}

			var extendedProperties = new List<ExtProp>(GetExtendedProperties(record, context.Workbook));
			if (extendedProperties.Count > 0)
			{
				result.ExtRecord = new XfExtRecord(extendedProperties);
				result.ExtRecord.XFRecord = result;
			}
			
			if (record is CellFormattingRecord)
			{
				if (record.Parent != null)
				{
					var styleRecord = record.Parent;
					result._parentXfId = context.StyleStyleRecordTable[styleRecord];
				}
			}
			else
				result._parentXfId = 0xFFF;

			return result;
		}

		private static IEnumerable<ExtProp> GetExtendedProperties(FormattingRecord record, Workbook workbook)
		{
			ExtProp prop;

			Contract.Assert(record != null);
			if (record.Background is GradientFill)
			{
				var gradient = (GradientFill)record.Background;
				if (gradient.Stops.Count > 0)
				{
					prop = new ExtProp(ExtPropType.GradientFill, new XFExtGradient(gradient));
					yield return prop;
				}
			}
			else if (record.Background is PatternFill)
			{
				var pattern = (PatternFill)record.Background;
				if (FullColorExt.CanCreate(pattern.BackgroundColor))
				{
					prop = new ExtProp(ExtPropType.BackgroundColor, FullColorExt.Create(pattern.BackgroundColor));
					yield return prop;
				}

				if (FullColorExt.CanCreate(pattern.ForegroundColor))
				{
					prop = new ExtProp(ExtPropType.ForegroundColor, FullColorExt.Create(pattern.ForegroundColor));
					yield return prop;
				}
			}

			if (record.Foreground != null && FullColorExt.CanCreate(record.Foreground))
			{
				prop = new ExtProp(ExtPropType.CellTextColor, FullColorExt.Create(record.Foreground));
				yield return prop;
			}

			if (record.Borders != null)
			{
				var borders = record.Borders;
				if (borders.Left != null && FullColorExt.CanCreate(borders.Left.Color))
				{
					prop = new ExtProp(ExtPropType.LeftBorderColor, FullColorExt.Create(borders.Left.Color));
					yield return prop;
				}

				if (borders.Top != null && FullColorExt.CanCreate(borders.Top.Color))
				{
					prop = new ExtProp(ExtPropType.TopBorderColor, FullColorExt.Create(borders.Top.Color));
					yield return prop;
				}

				if (borders.Right != null && FullColorExt.CanCreate(borders.Right.Color))
				{
					prop = new ExtProp(ExtPropType.RightBorderColor, FullColorExt.Create(borders.Right.Color));
					yield return prop;
				}

				if (borders.Bottom != null && FullColorExt.CanCreate(borders.Bottom.Color))
				{
					prop = new ExtProp(ExtPropType.BottomBorderColor, FullColorExt.Create(borders.Bottom.Color));
					yield return prop;
				}

				if (borders.Diagonal != null && FullColorExt.CanCreate(borders.Diagonal.Color))
				{
					prop = new ExtProp(ExtPropType.DiagonalBorderColor, FullColorExt.Create(borders.Diagonal.Color));
					yield return prop;
				}
			}

			if (workbook.Theme != null && workbook.Theme.FontScheme != null)
			{
				FontSchemeType schemeType = FontSchemeType.None;
				if (record.FontFamily == workbook.Theme.FontScheme.MajorFont.Latin)
				{
					schemeType = FontSchemeType.Major;
				}
				else if (record.FontFamily == workbook.Theme.FontScheme.MinorFont.Latin)
				{
					schemeType = FontSchemeType.Minor;
				}
				if (schemeType != FontSchemeType.None)
				{
					prop = new ExtProp(ExtPropType.FontScheme, new IntExt((byte)schemeType));
					yield return prop;
				}
			}
		}

		private static void SetBorder(
			BiffWriterWorkbookContext context,
			Borders borders,
			Func<Borders, Border> borderAccessor,
			Action<BorderStyle> styleAction,
			Action<byte> colorAction)
		{
			var b = borderAccessor(borders);
			if (b == null)
				return;

			if (b.Color != null)
				colorAction((byte)context.GetColor(b.Color, IcvXF.NoBorder));
			else
				colorAction(IcvXF.BlackBorder);
			styleAction(b.Style);
		}

		internal static BackgroundPattern ConvertToBiff(PatternType type)
		{
			switch (type)
			{
				case PatternType.None:
					return BackgroundPattern.None;
				case PatternType.Solid:
					return BackgroundPattern.Solid;
				case PatternType.Dotted_10P:
					return BackgroundPattern.Percent10;
				case PatternType.LargeChecker:
					return BackgroundPattern.ReverseDiagonalStripe;
				case PatternType.Dotted_75P:
					return BackgroundPattern.Percent65;
				case PatternType.SmallChecker:
					return BackgroundPattern.DiagonalCrosshatch;
				case PatternType.HSlash:
					return BackgroundPattern.HorizontalStripe;
				case PatternType.SmallGrid:
					return BackgroundPattern.ThickDiagonalCrosshatch;
				case PatternType.SlashChecker:
					return BackgroundPattern.DiagonalStripe;
				case PatternType.LargeDotted:
					return BackgroundPattern.VerticalStripe;
				case PatternType.LightBorder:
					return BackgroundPattern.Percent05;
				case PatternType.Ascending:
					return BackgroundPattern.LightDownwardDiagonal;
				case PatternType.Dotted_25P:
					return BackgroundPattern.Percent25;
				case PatternType.Criss:
					return BackgroundPattern.Angle;
				case PatternType.Descending:
					return BackgroundPattern.Horizontal;
				case PatternType.Dotted_40P:
					return BackgroundPattern.Percent60;
				case PatternType.Diagonal:
					return BackgroundPattern.LightUpwardDiagonal;
				case PatternType.Horizontal:
					return BackgroundPattern.Vertical;
				case PatternType.Dotted_50P:
					return BackgroundPattern.Percent50;
				default:
					throw new NotSupportedException();
			}
		}

		internal static PatternType ConvertFromBiff(BackgroundPattern pattern)
		{
			switch (pattern)
			{
				case BackgroundPattern.Solid:
					return PatternType.Solid;
				case BackgroundPattern.None:
					return PatternType.None;
				case BackgroundPattern.Vertical:
					return PatternType.Horizontal;
				case BackgroundPattern.VerticalStripe:
					return PatternType.LargeDotted;
				case BackgroundPattern.Horizontal:
					return PatternType.Descending;
				case BackgroundPattern.HorizontalStripe:
					return PatternType.HSlash;
				case BackgroundPattern.LightDownwardDiagonal:
					return PatternType.Ascending;
				case BackgroundPattern.LightUpwardDiagonal:
					return PatternType.Diagonal;
				case BackgroundPattern.ThickDiagonalCrosshatch:
					return PatternType.SmallGrid;
				case BackgroundPattern.DiagonalCrosshatch:
					return PatternType.SmallChecker;
				case BackgroundPattern.DiagonalStripe:
					return PatternType.SlashChecker;
				case BackgroundPattern.Percent10:
					return PatternType.Dotted_10P;
				case BackgroundPattern.Percent05:
					return PatternType.LightBorder;
				case BackgroundPattern.Percent25:
					return PatternType.Dotted_25P;
				case BackgroundPattern.Percent50:
					return PatternType.Dotted_50P;
				case BackgroundPattern.Percent60:
					return PatternType.Dotted_40P;
				case BackgroundPattern.Percent65:
					return PatternType.Dotted_75P;
				case BackgroundPattern.Angle:
					return PatternType.Criss;
				case BackgroundPattern.ReverseDiagonalStripe:
					return PatternType.LargeChecker;
				default:
					throw new NotSupportedException();
			}
		}

		private static void TestConverters()
		{
			foreach (var item in Enum.GetValues(typeof(PatternType)))
			{
				var pt = (PatternType)item;
				var ptr = ConvertToBiff(pt);
			}
		}

		public override void Apply(BiffReaderWorkbookContext ctx)
		{
			var record = this.ToFormattingRecord(ctx);
			if (record is CellFormattingRecord)
			{
				record = ctx.Workbook.StyleSheet.LookupNewCellFormattingRecord((CellFormattingRecord)record);
				ctx.AddCellFormattingRecord((CellFormattingRecord)record);
			}
			else
			{
				ctx.AddStyleFormattingRecord((StyleFormattingRecord)record);
			}
		}

		#endregion

		public IEnumerable<byte> GetBytes()
		{
			var bytes = new byte[20];
			var ms = new MemoryStream(bytes);
			using (var writer = new BinaryWriter(ms))
			{
				WriteContentToWriter(writer);
				writer.Flush();

				Contract.Assert(bytes.Length == ms.Position);
			}

			return bytes;

		}
	}
}
