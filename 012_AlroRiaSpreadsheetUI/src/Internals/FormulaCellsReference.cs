/*
 * Represents a reference token inside a formula that points either at one cell or at a rectangular
 * range. It normally holds one of two backing references and leaves the other null. The read-only
 * overrides (Worksheet, TopLeft, spans, Label) use the range when it is set and otherwise fall
 * back to the single cell. Keyboard Move, mouse Extend, offset Move, SetCellReference and
 * ToggleLock switch between the two forms and then call NotifyChanged so listeners see the result.
 * A range that shrinks to one cell is turned back into a single-cell reference.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics.Contracts;
using System.Windows;
using AlroRia.Spreadsheet.Parsing;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.UI.Internals
{
	sealed class FormulaCellsReference : FormulaReference
	{
		/// <summary>
		/// Set when the reference points at one cell, and null while _rangeReference holds the
		/// range.
		/// </summary>
		private CellReference _cellReference;
		private CellsRangeReference _rangeReference;
		
		internal FormulaCellsReference(Token token, CellsRangeReference rangeReference, Formula formula): base(token, formula)
		{			
			this.RangeReference = rangeReference;
		}

		internal FormulaCellsReference(Token token, CellReference cellReference, Formula formula)
			: base(token, formula)
		{
			this.CellReference = cellReference;
		}

		#region Overrides---------------------------------
		public override Worksheet Worksheet
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Worksheet;
				else
					return CellReference.Worksheet;
			}
		}

		protected override Cell TopLeft
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Range.TopLeftCell;
				else
					return CellReference.Cell;
			}
		}

		public override int RowSpan
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Range.RowSpan;
				else
					return CellReference.Cell.RowSpan;
			}
		}

		public override int ColumnSpan
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Range.ColumnSpan;
				else
					return CellReference.Cell.ColumnSpan;
			}
		}

		/// <summary>
		/// A single cell never counts as a full row or column, so only the range form can report
		/// true.
		/// </summary>
		public override bool IsFullRow
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Range.IsFullRow;
				return false;
			}
		}

		public override bool IsFullColumn
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Range.IsFullColumn;
				return false;
			}
		}

		protected override string Label
		{
			get
			{
				if (RangeReference != null)
					return RangeReference.Label;
				else
					return CellReference.NameOrlabel;
			}
		}

		internal override string Text
		{
			get
			{
				return FullLabel;
			}
		}
		#endregion

		#region Properties-----------------------------------
		internal CellReference CellReference
		{
			get
			{
				return this._cellReference;
			}
			set
			{
				this._cellReference = value;
				// Each setter asserts that at least one of the two references is still non-null
				// afterwards, so the new form must be assigned before the old one is cleared, as
				// Move and Extend do.
				Contract.Assert(RangeReference != null || value != null);
			}
		}

		CellsRangeReference RangeReference
		{
			get
			{
				return this._rangeReference;
			}
			set
			{
				this._rangeReference = value;
				Contract.Assert(_rangeReference != null || CellReference != null);
			}
		}
		#endregion

		/// <summary>
		/// Only the single-cell form can toggle its lock. For a range nothing changes and no
		/// notification is sent.
		/// </summary>
		public override void ToggleLock()
		{
			if (this._cellReference != null)
			{
				this._cellReference = this._cellReference.ToggleLock();
				NotifyChanged();
			}
		}

		#region Override methods-----------
		/// <summary>
		/// Appends the label of each reference that is set to the base text.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(base.ToString());
			if (CellReference != null)
				sb.Append(CellReference.Label);
			if (RangeReference != null)
				sb.Append(RangeReference.Label);
			return sb.ToString();
		}

		public override int GetHashCode()
		{
			if (RangeReference != null)
				return RangeReference.GetHashCode();
			else
				return CellReference.GetHashCode();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Keyboard navigation. With hold, a single cell is first wrapped as a one-cell range. The
		/// bottom-right corner is then shifted by GetOffset(dir) while TopLeft stays fixed, so
		/// stepping back toward the anchor shrinks the range.
		/// </summary>
		internal override void Move(NavigationDirection dir, bool hold)
		{
			try
			{
				
				if (hold)
				{
					if (this.RangeReference == null)
					{
						this.RangeReference = new SingleCellRangeReference(this.CellReference);
					}
					this.RangeReference = new MultiCellsRangeReference(this.RangeReference.TopLeft, this.RangeReference.BottomRight.Offset(GetOffset(dir)));
					this.CellReference = null;
					// A range that covers one cell (Surface 1) is rebuilt as a
					// DynamicCellReference from that cell's row and column.
					if (this.RangeReference.Range.Surface == 1)
					{
						var single = this.RangeReference.Range.TopLeftCell;
						this.CellReference = new DynamicCellReference(new AnchoredRowReference(single.Row, false), new AnchoredColumnReference(single.Column, false));
						this.RangeReference = null;
					}
				}
				else
				{
					// Without hold, only the single-cell form moves, and a range is left as it is.
					// When GetNeighbor finds no cell in that direction it returns null, and the
					// reference stays unchanged.
					if (this.CellReference != null)
					{
						Cell single = this.CellReference.Cell;
						single = single.GetNeighbor(dir);
						if (single == null)
							return;
						Contract.Assert(single != null);
						this.CellReference = new DynamicCellReference(new AnchoredRowReference(single.Row, false), new AnchoredColumnReference(single.Column, false));
						this.RangeReference = null;
					}
				}
			}
			finally
			{
				// Runs on every exit, including the early return when no neighbor exists, so a
				// notification is always raised.
				NotifyChanged();
			}
		}

		/// <summary>
		/// The cell is assigned before the range is cleared so that the setter assertions hold.
		/// </summary>
		internal void SetCellReference(CellReference cr)
		{
			this.CellReference = cr;
			this.RangeReference = null;
			NotifyChanged();
		}

		/// <summary>
		/// Mouse drag of a resizer to address. A single cell dragged onto itself changes nothing.
		/// Dragged elsewhere, it becomes a range from the cell to the cell offset by the address
		/// difference; for example, B2 dragged to D5 gives B2:D5.
		/// </summary>
		internal override void Extend(CellAddress address, ResizerType resizerType)
		{
			try
			{
				if (CellReference != null)
				{
					if (CellReference.Cell.Address.Equals(address))
						return;					
					var range = this.CellReference.Offset(address - this.CellReference.Address);
					this.RangeReference = new MultiCellsRangeReference(this.CellReference, range);
					this.CellReference = null;
					return;
				}
				// For a range, the top-left corner is the anchor and the new corner is that anchor
				// offset by (address minus anchor address). If the new corner equals the anchor,
				// the range collapses back to a single cell.
				var r = this.RangeReference;
				var tl = r.TopLeft;
				var br = tl.Offset(address - tl.Cell.Address);
				if (tl.Cell == br.Cell)
				{					
					this.CellReference = tl;
					this.RangeReference = null;
					return;
				}				
				//The excel behavior, the anchor is always kept fixed
				//so if rangeReference was A1:A2 and we drag br to A3, the range will be A1:A3
				this.RangeReference = new MultiCellsRangeReference(tl, br);
				this.CellReference = null;
			}
			finally
			{
				this.NotifyChanged();
			}
		}

		/// <summary>
		/// Shifts whichever reference is set by the same relative offset.
		/// </summary>
		internal override void Move(CellRelativeAddress address)
		{
			if(this.RangeReference != null)
				this.RangeReference = (CellsRangeReference)this.RangeReference.Offset(address);
			if (this.CellReference != null)
				this.CellReference = this.CellReference.Offset(address);
			NotifyChanged();
		}

		/// <summary>
		/// A single cell is returned as a range whose two corners share one address, so callers can
		/// treat both forms alike.
		/// </summary>
		internal override RangeAddress AsRangeAddress()
		{
			if (this.RangeReference != null)
				return this.RangeReference.Range.Address;
			else
				return new RangeAddress(this.CellReference.Cell.Address, this.CellReference.Cell.Address);
		}

		/// <summary>
		/// Two references are equal when their Label text matches, whichever form each one uses.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(obj == this)
				return true;
			var formulaCellsReference = obj as FormulaCellsReference;
			if(formulaCellsReference == null)
				return false;			
			return this.Label == formulaCellsReference.Label;
		}

		#endregion
	}
}
