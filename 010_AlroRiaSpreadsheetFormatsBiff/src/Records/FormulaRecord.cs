using System;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A cell holding a formula [MS-XLS 2.4.127]: the last result (8 bytes: a number, or a marker
	/// byte for text, a boolean, an error or an empty string, with 0xFFFF at the end), flags, 4
	/// unused bytes, then the formula. A text result is given by the String record that follows.
	/// The formula becomes the cell's expression in the formula pass after all records are read.
	/// </summary>
	internal class FormulaRecord : CellRecord, IFormulaRecord
	{
		private byte[] _result = new byte[8];
		private ushort _flags;
		private uint _chn;
		private CellParsedFormula _formula;

		public FormulaRecord()
		{
		}

		public FormulaRecord(Cell cell, BiffWriterWorkbookContext context)
			: base(cell, context)
		{
			object value = cell.Value;
			if (value is double)
				_result = BitConverter.GetBytes((double)value);
			else if (value is DateTime)
				_result = BitConverter.GetBytes(cell.Workbook.DateTimeToDouble((DateTime)value));
			else
			{
				_result = new byte[] { 3, 0, 0, 0, 0, 0, 0xFF, 0xFF };
				if (value is string && ((string)value).Length > 0)
					_result[0] = 0;
				else if (value is bool)
				{
					_result[0] = 1;
					_result[2] = (byte)((bool)value ? 1 : 0);
				}
				else if (value is Error)
				{
					_result[0] = 2;
					_result[2] = (byte)((Error)value).Type;
				}
			}
			// fAlwaysCalc (bit 0): files written here are computed again when opened.
			_flags = 0x0001;
			_formula = ParsedFormulaBase.GetFormulaValue<CellParsedFormula>(context, cell.Expression, cell);
		}

		/// <summary>
		/// The array record that follows when the formula is an array formula.
		/// </summary>
		public ArrayRecord ArrayInfo { get; set; }

		/// <summary>
		/// The last result: a number, a boolean, an error, an empty string, or the text of the
		/// String record that follows.
		/// </summary>
		public object FormulaResult { get; set; }

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Formula; }
		}

		protected override void ReadValue(System.IO.BinaryReader reader, int length)
		{
			_result = reader.ReadBytes(8);
			_flags = reader.ReadUInt16();
			_chn = reader.ReadUInt32();
			_formula = new CellParsedFormula();
			_formula.Read(new FormulaReadContext(reader, FormulaReadContextType.Default));
			if (_result[6] != 0xFF || _result[7] != 0xFF)
				FormulaResult = BitConverter.ToDouble(_result, 0);
			else if (_result[0] == 1)
				FormulaResult = _result[2] != 0;
			else if (_result[0] == 2)
				FormulaResult = Errors.GetError((ErrorType)_result[2]);
			else if (_result[0] == 3)
				FormulaResult = string.Empty;
		}

		protected override void WriteValue(System.IO.BinaryWriter writer)
		{
			writer.Write(_result);
			writer.Write(_flags);
			writer.Write(_chn);
			_formula.Write(writer);
		}

		/// <summary>
		/// The cell gets the last result now; its formula in the formula pass, when the shared and
		/// array formulas and the names it may use are known, and then it is computed again.
		/// </summary>
		internal override void ApplyCore(BiffReaderWorksheetContext context)
		{
			Cell cell = context.Worksheet.EnsurePromotedCell(Row, Column);
			context.WorkbookContext.GetActions(ActionType.Formulas).Add(param =>
			{
				if (ArrayInfo != null && !context.ArrayFormulas.ContainsKey(cell.Address))
				{
					var arrayFormula = new ArrayFormula(AddressHelper.ToRange(ArrayInfo.Address, context.Worksheet), ArrayInfo.Formula.GetExpression(context, cell));
					context.ArrayFormulas.Add(ArrayInfo.Address.TopLeft, arrayFormula);
				}
				cell.Expression = _formula.GetExpression(context, cell);
				cell.setRawValue(FormulaResult);
				context.WorkbookContext.ToRecalculate.Add(cell);
			});
		}
	}
}
