/*
 * Holds a boolean or error cell value as one code byte plus a flag that says which of the two it
 * is, and converts between that pair and the cell's bool or Error value.
 */
using System;
using System.IO;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal class BoolOrErrorRecord : CellValueRecord
	{
		private byte _code;
		private bool _isError;

		public BoolOrErrorRecord(Cell cell, BiffWriterWorkbookContext context)
			: base(cell, context)
		{
			if (cell.Value is bool)
			{
				bool value = (bool)cell.Value;
				_isError = false;
				_code = (byte) (value ? 1 : 0);
			}
			else
			{
				// Any value that is not a bool is cast to Error; CellRecord.Create builds this
				// record only for bool or Error values.
				_isError = true; 
				Error error = (Error) cell.Value;
		    	_code = (byte)error.Type;
			}
		}

		public BoolOrErrorRecord()
		{
		}

		protected override object GetValue(BiffReaderWorkbookContext context)
		{
			if (_isError)
			{
				return Errors.GetError((ErrorType)_code);
			}

			// Any nonzero code reads as true.
			return _code != 0;

		}

		protected override void WriteValue(BinaryWriter writer)
		{
			writer.Write(_code);
			writer.Write(_isError);
		}

		protected override void ReadValue(BinaryReader reader, int length)
		{
			_code = reader.ReadByte();
			_isError = reader.ReadBoolean();
		}

		internal override BiffRecordType RecordType
		{
			get
			{
				return BiffRecordType.BoolErr;
			}
		}
	}
}
