/*
 * Shared base for references to whole rows or whole columns, where T is the selected dimension and
 * TOther the one across it. It stores an anchor dimension reference and a full-range reference.
 * Position, spans and full-row or full-column flags are all derived from AsRangeAddress, so
 * subclasses only supply navigation and extension. Setting RangeReference raises NotifyChanged,
 * while setting DimensionReference does not.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;
using System.Windows;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// A formula element which can address entire rows or columns.
	/// </summary>
	internal abstract class FormulaDimensionsReference<T, TOther>: FormulaReference
		where T:                                                   Dimension
		where TOther:                                              Dimension
	{
		/// <summary>
		/// The anchor row or column, which the subclasses keep fixed while the range edge moves.
		/// </summary>
		private DimensionReference<T, TOther> _dimensionReference;

		/// <summary>
		/// The span currently referenced. When it is non-null, the getters use it in preference to
		/// the anchor.
		/// </summary>
		private FullRangeReference<T, TOther> _rangeReference;

		#region Constructors -------------------------------------

		internal FormulaDimensionsReference(Token t, FullRangeReference<T, TOther> rangeReference, Formula owner): base(t, owner)
		{
			this.RangeReference = rangeReference;
		}

		internal FormulaDimensionsReference(Token t, DimensionReference<T, TOther> dimensionReference, Formula owner)
			: base(t, owner)
		{
			// Assigned to the field directly, so the setter's null assertion does not run here.
			this._dimensionReference = dimensionReference;
		}
		#endregion


		#region Overrides-----------------------------------
		internal override string Text
		{
			get
			{
				if (RangeReference != null)
					return this.RangeReference.Label;
				return this._dimensionReference.Label;
			}
		}

		public override Worksheet Worksheet
		{
			get
			{
				if(this.RangeReference != null)
					return this.RangeReference.Range.Worksheet;
				return this._dimensionReference.Worksheet;
			}
		}

		protected override Cell TopLeft
		{
			get
			{
				if (RangeReference != null)
					return this.RangeReference.Range.TopLeftCell;
				// Without a range, the top-left cell comes from the address derived from the
				// anchor alone.
				return this.Worksheet[AsRangeAddress().TopLeft];
			}
		}
		

		/// <summary>
		/// Unlike Text, Label reads only RangeReference, so it needs a range to be set.
		/// </summary>
		protected override string Label
		{
			get
			{
				return this.RangeReference.Label;
			}
		}

		public override int RowSpan
		{
			get
			{
				return AsRangeAddress().RowSpan;
			}
		}

		public override int ColumnSpan
		{
			get
			{
				return AsRangeAddress().ColumnSpan;
			}
		}

		public override bool IsFullRow
		{
			get
			{
				return AsRangeAddress().IsFullRow;
			}
		}

		public override bool IsFullColumn
		{
			get
			{
				return AsRangeAddress().IsFullColumn;
			}
		}
		#endregion

		#region Properties-------------------------------
		public FullRangeReference<T, TOther> RangeReference
		{
			get
			{
				return _rangeReference;
			}
			set
			{
				// Null is rejected by the assertion, and every assignment notifies listeners.
				Contract.Assert(value != null);
				this._rangeReference = value;
				NotifyChanged();
			}
		}

		public DimensionReference<T, TOther> DimensionReference
		{
			get
			{
				return this._dimensionReference;
			}
			set
			{
				Contract.Assert(value != null);
				this._dimensionReference = value;
			}
		}

		/// <summary>
		/// A lone row spans columns 0 to 16383, and a lone column spans rows 0 to 1048575. For
		/// example, an anchor row with index 4 gives (4,0) to (4,16383).
		/// </summary>
		internal override RangeAddress AsRangeAddress()
		{
			if (this.RangeReference != null)
				return this.RangeReference.Range.Address;
			var single = this._dimensionReference.Anchor;
			//If it's a row
			if (single is Row)
				return new RangeAddress(new CellAddress(single.Index, 0), new CellAddress(single.Index, 16383));
			else//column
				return new RangeAddress(new CellAddress(0, single.Index), new CellAddress(1048575, single.Index));
		}

		/// <summary>
		/// Maps a direction to a one-step offset in (row, column) order: Down is +1 row and Left is
		/// -1 column. Any other direction throws NotSupportedException.
		/// </summary>
		protected static CellRelativeAddress GetRelativeAddress(NavigationDirection navigationDirection)
		{
			switch (navigationDirection)
			{
				case NavigationDirection.Down:
					return new CellRelativeAddress(1, 0);
				case NavigationDirection.Left:
					return new CellRelativeAddress(0, -1);
				case NavigationDirection.Right:
					return new CellRelativeAddress(0, 1);
				case NavigationDirection.Up:
					return new CellRelativeAddress(-1, 0);
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Shifts the range and the anchor by the same offset so that the two stay aligned.
		/// </summary>
		internal sealed override void Move(CellRelativeAddress address)
		{
			this.RangeReference = (FullRangeReference<T, TOther>)this.RangeReference.Offset(address);
			this.DimensionReference = this.DimensionReference.OffsetDim(address);
			NotifyChanged();
		}
		#endregion
	}
}
