using System.IO;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A defined name [MS-XLS 2.4.150]: flags (hidden, built-in, ...), shortcut key, name length,
	/// formula length, the sheet it belongs to (1-based, 0 for the workbook), the name (a code
	/// for built-in names such as _FilterDatabase), then the formula. Names are numbered by the
	/// order of these records, which name tokens use.
	/// </summary>
	internal class LblRecord : WorkbookLevelRecord
	{
		private const ushort Hidden = 0x0001, BuiltIn = 0x0020;

		private ushort _flags;
		private byte _chKey;
		private ushort _itab;
		private string _name;
		private NameParsedFormula _formula = new NameParsedFormula();

		public LblRecord()
		{
		}

		public LblRecord(BiffWriterWorkbookContext context, DefinedName definedName)
			: this(context, definedName.Name)
		{
			if (definedName.IsHidden)
				_flags |= Hidden;
			if (definedName.Worksheet != null)
				_itab = (ushort)(context.Workbook.Sheets.IndexOf(definedName.Worksheet) + 1);
			_formula = GetFormulaValue<NameParsedFormula>(context, definedName.Expression, null);
		}

		/// <summary>
		/// A name used in formulas but not defined; it has no formula.
		/// </summary>
		public LblRecord(BiffWriterWorkbookContext context, string name)
		{
			_name = name;
			context.AddName(name);
		}

		/// <summary>
		/// The hidden _FilterDatabase name of the sheet of an autofilter, giving its range.
		/// </summary>
		public static LblRecord CreateAutoFilterRecord(BiffWriterWorkbookContext context, Range range)
		{
			var record = new LblRecord(context, BuiltInName._FilterDatabase.ToString());
			record._flags = Hidden | BuiltIn;
			record._name = ((char)BuiltInName._FilterDatabase).ToString();
			record._itab = (ushort)(context.Workbook.Sheets.IndexOf(range.Worksheet) + 1);
			record._formula = GetFormulaValue<NameParsedFormula>(context, new RangeReferenceExpression(range.ToReference(), null), null);
			return record;
		}

		private bool IsBuiltIn { get { return (_flags & BuiltIn) != 0; } }

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Lbl; }
		}

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			_flags = context.ReadUInt16();
			_chKey = context.ReadByte();
			int cch = context.ReadByte();
			ushort cce = context.ReadUInt16();
			context.ReadUInt16();
			_itab = context.ReadUInt16();
			context.ReadUInt32();
			var name = new XLUnicodeStringNoCch();
			name.Read(context.Reader, cch);
			_name = (string)name;
			_formula.ReadFormula(new FormulaReadContext(context.Reader, FormulaReadContextType.Default), cce);
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			BinaryWriter writer = context.Writer;
			writer.Write(_flags);
			writer.Write(_chKey);
			writer.Write((byte)_name.Length);
			writer.Write(_formula.TotalTokenByteLength(FormulaReadContextType.Default));
			writer.Write((ushort)0);
			writer.Write(_itab);
			writer.Write(0u);
			((XLUnicodeStringNoCch)_name).Write(writer);
			_formula.WriteNamed(new FormulaWriteContext(writer, FormulaReadContextType.Default));
		}

		/// <summary>
		/// The name is numbered now; its formula is read in the names pass, when all names are
		/// known. A _FilterDatabase name gives the range of the autofilter of its sheet.
		/// </summary>
		public override void Apply(BiffReaderWorkbookContext context)
		{
			string name = IsBuiltIn && _name.Length == 1 ? ((BuiltInName)_name[0]).ToString() : _name;
			var definedName = new DefinedName(name) { IsHidden = (_flags & Hidden) != 0 };
			if (_itab > 0 && _itab <= context.Workbook.Sheets.Count)
				definedName.Worksheet = context.Workbook.Sheets[_itab - 1] as Worksheet;
			context.DefinedNames.Add(definedName);
			context.GetActions(ActionType.DefinedName).Add(param =>
			{
				Expression expression = _formula.GetExpression(context);
				if (IsBuiltIn && _name.Length == 1 && _name[0] == (char)BuiltInName._FilterDatabase)
				{
					if (expression != null)
						context.AddFilterDatabase(expression);
					return;
				}
				definedName.Expression = expression;
				context.Workbook.DefinedNames.Add(definedName);
			});
		}
	}
}
