/*
 * Holds the shared header of a conditional format: rule count, id packed with a recalculation
 * flag, bounding reference and cell ranges, read and written in that order.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	internal struct CondFmtStructure
	{
		ushort _ccf;
		bool _fToughRecalc;
		int _nid;
		Ref8U _refBound;
		SqRefU _sqref;

		public CondFmtStructure(ConditionalFormatting conditionalFormatting, int id)
		{
			this._sqref = SqRefU.FromRange(conditionalFormatting.Range); ;
			this._refBound = (Ref8U)conditionalFormatting.Range.Address;
			// The flag is always set on construction, so an id of 2 is written as 5.
			this._fToughRecalc = true;
			this._nid = id;
			this._ccf = (ushort)conditionalFormatting.Rules.Count;
		}

		public ushort AnId
		{
			get
			{
				ushort value = (ushort)(_nid<<1);
				if (_fToughRecalc)
					value |= 1;
				return value;
			}
		}

		public void Read(BinaryReader reader)
		{
			ReadWriteChecker.CheckStruct((ref CondFmtStructure t, BinaryReader r) => t.Read(r), (ref CondFmtStructure t, BinaryWriter w) => t.Write(w), reader, ref this);

            this._ccf = reader.ReadUInt16();
			ushort anId = reader.ReadUInt16();

			this._fToughRecalc = !((anId & 1) == 0);
			_nid =(int)(anId >> 1);
			Contract.Assert(this.AnId == anId);
			_refBound.Read(reader);
			// A new SqRefU replaces any earlier one before its ranges are read.
			_sqref = new SqRefU();
			_sqref.Read(reader);
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(this._ccf);
			writer.Write(this.AnId);
			this._refBound.Write(writer);
			_sqref.Write(writer);
		}

		/// <summary>
		/// Only the cell ranges define the range; the bounding reference is not used.
		/// </summary>
		public Range GetRange(Worksheet worksheet)
		{
			return _sqref.ToRange(worksheet);
		}
	}
}
