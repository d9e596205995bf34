/*
 * Reads, writes and evaluates an area (rectangular cell range) operand of a BIFF formula. RgceArea
 * holds the raw 8-byte operand: two row words followed by two column words. ColRelU parses each
 * column word, which also packs that corner's row-relative and column-relative flags. AreaToken
 * reads and writes the operand through its contexts. On evaluation it turns both corners into
 * anchored cell references on the context worksheet, using the stored indexes directly as
 * positions.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
	using System;
	using System.IO;

	using AlroRia.Spreadsheet.Expressions;
	using AlroRia.Spreadsheet.Formats.Biff;

	using Contracts = System.Diagnostics.Contracts.Contract;

	internal class AreaToken : AreaTokenBase
	{
		private RgceArea RgceArea;

		public AreaToken( AccessorType type )
			: base( type )
		{
		}

		/// <summary>
		/// The context argument is used only to assert that this token does not belong to a shared
		/// formula. The stored indexes are treated as absolute positions, not as offsets.
		/// </summary>
		public AreaToken( AccessorType type, RgceArea address, Records.ParsedFormulaBase context )
			: base( type )
		{
			Contracts.Assert( !( context is Records.SharedParsedFormula ) );
			RgceArea = address;
		}

		public override FormulaTokenId TokenId
		{
			get
			{
				// Maps the accessor type to one of the three area opcodes; any other accessor type
				// throws NotSupportedException.
				switch( _type )
				{
					case AccessorType.Array:
						return FormulaTokenId.AreaA;
					case AccessorType.Reference:
						return FormulaTokenId.Area;
					case AccessorType.Value:
						return FormulaTokenId.AreaV;
					default:
						throw new NotSupportedException();
				}
			}
		}

		internal override void ReadContent( FormulaReadContext context )
		{
			RgceArea.Read( context.Reader );
		}

		internal override Expression GetExpression( FormulaEvaluationContext context )
		{
			Worksheet ws = context.Worksheet;
			// Both corners are resolved on the same worksheet. Each relative flag only decides
			// whether that corner is anchored; it never shifts the row or column index.
			var rangeReference = new MultiCellsRangeReference(
				 ToReference( RgceArea.FirstRowIndex,
							RgceArea.FirstColumnIndex,
							RgceArea.IsFirstRowRelative,
							RgceArea.IsFirstColumnRelative,
							ws
							),
				 ToReference( RgceArea.LastRowIndex,
							RgceArea.LastColumnIndex,
							RgceArea.IsLastRowRelative,
							RgceArea.IsLastColumnRelative,
							ws
							)
				 );
			return new RangeReferenceExpression( rangeReference, context.Worksheet );
		}		  

		public override void WriteContent( FormulaWriteContext context )
		{
			RgceArea.Write( context.Writer );
		}

		/// <summary>
		/// The anchor argument is the negated relative flag, so a non-relative row or column
		/// becomes anchored. Row and column indexes go straight into the worksheet's Rows and
		/// Columns collections.
		/// </summary>
		internal static CellReference ToReference( int rowIndex, int columnIndex,
														bool isRelativeRow,
														bool isRelativeColumn,
														Worksheet ws )
		{
			return new StaticCellReference(
				new AnchoredRowReference( ws.Rows[ rowIndex ], !isRelativeRow ),
				new AnchoredColumnReference( ws.Columns[ columnIndex ], !isRelativeColumn )
				);
		}

	}

	internal struct RgceArea
	{
		private ColRelU columnFirst;
		private ColRelU columnLast;
		private UInt16 rowFirst;
		private UInt16 rowLast;

		public RgceArea( UInt16 rowFirst, UInt16 columnFirst, bool isFirstRowRelative, bool isFirstColumnRelative,
		UInt16 rowLast, UInt16 columnLast, bool isLastRowRelative, bool isLastColumnRelative )
		{
			this.rowFirst = rowFirst;
			this.columnFirst = new ColRelU( columnFirst, isFirstRowRelative, isFirstColumnRelative );
			this.rowLast = rowLast;
			this.columnLast = new ColRelU( columnLast, isLastRowRelative, isLastColumnRelative );
		}

		/// <summary>
		/// The order on disk is first row, last row, first column, last column. Write must keep the
		/// same order so that a read followed by a write reproduces the bytes.
		/// </summary>
		public void Read( BinaryReader reader )
		{
			rowFirst = reader.ReadUInt16();
			rowLast = reader.ReadUInt16();
			columnFirst.Read( reader );
			columnLast.Read( reader );
		}

		public void Write( BinaryWriter writer )
		{
			writer.Write( rowFirst );
			writer.Write( rowLast );
			columnFirst.Write( writer );
			columnLast.Write( writer );
		}

		public int FirstRowIndex
		{
			get { return rowFirst; }
		}
		public int FirstColumnIndex
		{
			get { return columnFirst.Col; }
		}
		/// <summary>
		/// Both relative flags of a corner live in its column word, so row relativity is also read
		/// from the ColRelU value.
		/// </summary>
		public bool IsFirstRowRelative
		{
			get { return columnFirst.RowRelative; }
		}
		public bool IsFirstColumnRelative
		{
			get { return columnFirst.ColRelative; }
		}

		public int LastRowIndex
		{
			get { return rowLast; }
		}
		public int LastColumnIndex
		{
			get { return columnLast.Col; }
		}
		public bool IsLastRowRelative
		{
			get { return columnLast.RowRelative; }
		}
		public bool IsLastColumnRelative
		{
			get { return columnLast.ColRelative; }
		}
	}


	internal struct ColRelU
	{
		private UInt16 col;
		private bool colRelative;
		private bool rowRelative;

		public ColRelU( UInt16 column, bool isRowRelative, bool isColumnRelative )
		{
			col = column;
			colRelative = isColumnRelative;
			rowRelative = isRowRelative;
		}


		public UInt16 Col
		{
			get
			{
				return col;
			}
		}
		public bool ColRelative
		{
			get
			{
				return colRelative;
			}
		}
		public bool RowRelative
		{
			get
			{
				return rowRelative;
			}
		}

		/// <summary>
		/// Splits one 16-bit word: bits 0 to 13 give the column, bit 14 the column-relative flag
		/// and bit 15 the row-relative flag. For example, 0xC005 gives column 5 with both flags
		/// set.
		/// </summary>
		public void Read( BinaryReader reader )
		{
			var littleEndianValue = reader.ReadUInt16();
			col = (UInt16)( littleEndianValue & 0X3FFF );
			colRelative = ( littleEndianValue & 0X4000 ) != 0;
			rowRelative = ( littleEndianValue & 0X8000 ) != 0;
		}

		/// <summary>
		/// Rebuilds the word that Read splits. The column must fit in 14 bits so that it does not
		/// overlap the two flag bits.
		/// </summary>
		public void Write( BinaryWriter writer )
		{
			UInt16 val = Col;
			if( ColRelative )
				val |= 0x4000;
			if( RowRelative )
				val |= 0x8000;
			writer.Write( val );
		}

	}
}
