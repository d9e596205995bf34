/*
 * Reads, writes and converts one Excel 2007 conditional formatting rule. Reading takes the fields
 * in the order they are stored and parses only the colour scale or icon set body that the rule
 * type selects. The bytes after that body are kept, so writing gives back the record as read.
 * Apply hands the record to the CondFmt12 record being read, which later turns it into a rule
 * through ToRule. The writing constructor builds the same layout from a colour scale or icon set
 * rule anchored at its top-left cell.
 */
using System;
using System.IO;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A conditional formatting rule of Excel 2007 [MS-XLS 2.4.43]: future record header, rule
	/// type, comparison, formula lengths, differential format, the formulas, the active formula,
	/// flags, priority, template and its 16 parameter bytes, then the colour scale, data bar,
	/// filter or icon set. Colour scales and icon sets are read into rules; the rest of a rule is
	/// kept as read.
	/// </summary>
	internal class CF12Record : WorksheetLevelRecord
	{
		/// <summary>
		/// Values of the rule type (_ct) that choose the body parsed into _content; for other types
		/// _content stays null and their body stays in _rest.
		/// </summary>
		private const byte ColorScaleType = 3, IconSetType = 6;

		private FrtRefHeader _frtRefHeader = new FrtRefHeader();
		private byte _ct;
		private byte _cp;
		private DXFN12 _dxf;
		private byte[] _formulas = new byte[0];
		private byte[] _activeFormula = { 0, 0 };
		private byte _flags = 0x02;
		private ushort _priority;
		private ushort _template;
		/// <summary>
		/// Seventeen bytes; the writing constructor sets the first to 16, the count of parameter
		/// bytes after it.
		/// </summary>
		private byte[] _templateParameters = new byte[17];
		private CFBase _content;
		private byte[] _rest = new byte[0];
		/// <summary>
		/// Byte lengths of the two formulas in _formulas; rules built here leave both at 0,
		/// matching the empty _formulas.
		/// </summary>
		private ushort _cce1, _cce2;

		public CF12Record()
		{
		}

		public CF12Record(ConditionalFormattingRule rule, BiffWriterWorkbookContext context, Cell topLeftCell)
		{
			_frtRefHeader = new FrtRefHeader((ushort)BiffRecordType.CF12);
			// The reference covers only the top-left cell, e.g. a rule on B2:D9 stores B2:B2.
			_frtRefHeader.ref8 = (Ref8)new RangeAddress(topLeftCell.Address, topLeftCell.Address);
			_priority = (ushort)rule.Priority;
			_templateParameters[0] = 16;
			if (rule is ColorScaleFormattingRule)
			{
				_ct = ColorScaleType;
				_template = (ushort)CFTemplate.ColorScale;
				_content = new CFGradient(((ColorScaleFormattingRule)rule).ColorScale, context, topLeftCell);
			}
			else if (rule is IconSetFormattingRule)
			{
				_ct = IconSetType;
				_template = (ushort)CFTemplate.IconSet;
				_content = new CFMultistate(((IconSetFormattingRule)rule).IconSet, context, topLeftCell);
			}
			else
				throw new NotSupportedException(rule.ToString());
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CF12; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			BinaryReader reader = context.Reader;
			// End of the record body, so _rest can take whatever the parsed fields leave.
			long end = reader.BaseStream.Position + length;
			_frtRefHeader.Read(reader);
			_ct = reader.ReadByte();
			_cp = reader.ReadByte();
			_cce1 = reader.ReadUInt16();
			_cce2 = reader.ReadUInt16();
			_dxf.Read(reader);
			_formulas = reader.ReadBytes(_cce1 + _cce2);
			ushort activeLength = reader.ReadUInt16();
			// Steps back over the length so _activeFormula keeps it; writing the array alone then
			// restores length and formula together, e.g. a length of 3 gives 5 bytes.
			reader.BaseStream.Position -= 2;
			_activeFormula = reader.ReadBytes(2 + activeLength);
			_flags = reader.ReadByte();
			_priority = reader.ReadUInt16();
			_template = reader.ReadUInt16();
			_templateParameters = reader.ReadBytes(17);
			if (_ct == ColorScaleType)
				_content = new CFGradient();
			else if (_ct == IconSetType)
				_content = new CFMultistate();
			if (_content != null)
				_content.Read(reader);
			_rest = reader.ReadBytes((int)(end - reader.BaseStream.Position));
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;
			_frtRefHeader.Write(writer);
			writer.Write(_ct);
			writer.Write(_cp);
			writer.Write(_cce1);
			writer.Write(_cce2);
			_dxf.Write(writer);
			writer.Write(_formulas);
			writer.Write(_activeFormula);
			writer.Write(_flags);
			writer.Write(_priority);
			writer.Write(_template);
			writer.Write(_templateParameters);
			if (_content != null)
				_content.Write(writer);
			writer.Write(_rest);
		}

		internal override void Apply(BiffReaderWorksheetContext context)
		{
			var condFmt = context.CurrentCondFmtRecord as CondFmt12Record;
			// A rule read while no CondFmt12 record is current is added nowhere, so it never
			// becomes a rule.
			if (condFmt != null)
				condFmt.CF12Records.Add(this);
		}

		/// <summary>
		/// Rules other than colour scales and icon sets are not read.
		/// </summary>
		public ConditionalFormattingRule ToRule(BiffReaderWorksheetContext context)
		{
			ConditionalFormattingRule rule;
			if (_content is CFGradient)
				rule = new ColorScaleFormattingRule { ColorScale = ((CFGradient)_content).ToColorScale(context) };
			else if (_content is CFMultistate)
				rule = new IconSetFormattingRule { IconSet = ((CFMultistate)_content).ToIconSet(context) };
			else
				throw new NotSupportedException("Conditional format type " + _ct);
			rule.Priority = _priority;
			// Rules built here keep the default flags 0x02, so they read back with StopIfTrue set.
			rule.StopIfTrue = (_flags & 0x02) != 0;
			return rule;
		}
	}
}
