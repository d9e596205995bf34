/*
 * Reads and writes the extended autofilter record for one filter column, along with the criteria
 * and date-grouping items that travel in the continuation records after it. ReadContent and
 * WriteContent handle only the header fields. ReadWithContinue later fills the items by walking
 * the chain of ContinueFrt12Record instances, and on write GetRecords yields one continuation per
 * criterion after the header. AF12Criteria and AF12DateInfo each read and write one item through a
 * BinaryReader or BinaryWriter in a fixed field order.
 */
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class AutoFilter12Record: BiffRecord
	{
		public AutoFilter12Record()
		{
		}
		/// <summary>
		/// iEntry is the column's offset from the autofilter's first column; for example, column
		/// index 5 in a filter whose top-left cell is in column 3 gives 2.
		/// </summary>
		private AutoFilter12Record(ushort column, DynamicFilterType type, RangeAddress address)
		{
			iEntry = column;
			cft = type;
			frtRefHeader.ref8 = (Ref8)address;
		}

		public AutoFilter12Record(FilterColumn column, ValuesFilter valuesFilter)
			: this((ushort)(column.Column.Index - column.AutoFilter.Range.TopLeftCell.Column.Index), 0, column.Range.Address)
		{
			// Only the counts are set here; the caller writes one continuation record per value.
			// Date groups get none: an AF12DateInfo needs date fields that the engine's plain
			// strings lack.
			cCriteria = (uint)valuesFilter.Filters.Count;
			cDateGroupings = (uint)valuesFilter.DateGroupItems.Count;
		}

		/// <summary>
		/// Only AboveAverage adds criteria: a greater-than-or-equal test against the average of the
		/// column's values below the header, then a sign-only criterion with no value. Other
		/// dynamic types yield the header record alone. The criteria are added before the first
		/// yield, so the count in the header matches the continuation records that follow.
		/// </summary>
		public static IEnumerable<BiffRecord> GetRecords(FilterColumn column, DynamicFilter dynamicFilter)
		{
			var record = new AutoFilter12Record(
				(ushort)(column.Column.Index - column.AutoFilter.Range.TopLeftCell.Column.Index),
				dynamicFilter.Type,
				column.Range.Address);
			switch (dynamicFilter.Type)
			{
				case DynamicFilterType.AboveAverage:
					{
						record.cCriteria++;
						record.rgCriteria.Add(
									new AF12Criteria(AFDOper.grbitSignType.GreaterThanOrEqual, new CellValueDistribution(column.RangeWithoutHeader).Average)
								);
						record.cCriteria++;
						record.rgCriteria.Add(new AF12Criteria(AFDOper.grbitSignType.EqualsOrNotInList));
					}
					break;
			}
			yield return record;

			foreach (var item in record.rgCriteria)
			{
				yield return new ContinueFrt12Record(item.Write, column.Range.Address);
			}
		}

		/// <summary>
		/// Expects Next to start a chain of continuation records holding cCriteria criteria and
		/// then cDateGroupings date items, one item per record, in that order.
		/// </summary>
		public override void ReadWithContinue()
		{
			var f = Next as ContinueFrt12Record;

			this.rgCriteria = new List<AF12Criteria>();
			for (int i = 0; i < cCriteria; i++)
			{
				this.rgCriteria.Add(f.GetItem(r => new AF12Criteria(r)));
				f = f.Next as ContinueFrt12Record;
			}

			this.rgDateGroupings = new List<AF12DateInfo>();
			for (int i = 0; i < cDateGroupings; i++)
			{
				this.rgDateGroupings.Add(f.GetItem(r => new AF12DateInfo(r)));
				f = f.Next as ContinueFrt12Record;
			}
		}
		/// <summary>
		/// These defaults are the values the assertions in ReadContent and WriteContent require.
		/// </summary>
		FrtRefHeader frtRefHeader = new FrtRefHeader
		{
			rt = 2174,
			grbitFrt = FrtFlags.fFrtAlert
		};
		bool fWorksheetAutoFilter = true;
		uint idList = uint.MaxValue;
		List<AF12Criteria> rgCriteria = new List<AF12Criteria>();
		ushort iEntry;
		bool fHideArrow;
		uint ft;
		DynamicFilterType cft;
		Guid guidSview;
		uint cDateGroupings;
		uint cCriteria;
		List<AF12DateInfo> rgDateGroupings;
		uint unused2;

		protected override void ReadContent(BiffReaderContext context, int length)
		{
			this.frtRefHeader = new FrtRefHeader();
			frtRefHeader.Read(context.Reader);
			System.Diagnostics.Contracts.Contract.Assert(frtRefHeader.rt == 2174);
			System.Diagnostics.Contracts.Contract.Assert(frtRefHeader.grbitFrt == FrtFlags.fFrtAlert);
			this.iEntry = context.ReadUInt16();
			this.fHideArrow = context.ReadUInt32() != 0;
			ft = context.ReadUInt32();
			this.cft = (DynamicFilterType)context.ReadInt32();
			this.cCriteria = context.ReadUInt32();
			this.cDateGroupings = context.ReadUInt32();
			// Only bit 0x8 of this flag word is kept, and WriteContent writes back 8 or 0, so any
			// other bits read here are not preserved.
			this.fWorksheetAutoFilter = (context.ReadUInt16() & 0x8) != 0;
			this.unused2 = context.ReadUInt32();
			this.idList = context.ReadUInt32();
			this.guidSview = new Guid(context.ReadBytes(16));

			// Only ft 0 is handled; 1 to 3 throw NotImplementedException and any other value
			// throws NotSupportedException, after all header fields have been read.
			switch (ft)
			{
				case 0:
					break;
				case 1:
				case 2:
				case 3:
					throw new NotImplementedException();
				default:
					throw new NotSupportedException();
			}
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.AutoFilter12; }
		}

		internal override void WriteContent(BiffWriterWorkbookContext context)
		{
			System.Diagnostics.Contracts.Contract.Assert(frtRefHeader.rt == 2174);
			System.Diagnostics.Contracts.Contract.Assert(frtRefHeader.grbitFrt == FrtFlags.fFrtAlert);
			this.frtRefHeader.Write(context.Writer);
			context.Write(this.iEntry);
			context.Write(fHideArrow ? 1 : 0);
			context.Write(ft);
			context.Write((int)cft);
			context.Write(cCriteria);
			context.Write(cDateGroupings);
			if (fWorksheetAutoFilter)
				context.Write((ushort)8);
			else
				context.Write((ushort)0);
			context.Write(unused2);
			context.Write(idList);
			context.Write(guidSview.ToByteArray());
			// These checks run after the last header field, so the header is already written when
			// they throw.
			switch (ft)
			{
				case 0:
					break;
				case 1:
				case 2:
				case 3:
					throw new NotImplementedException();
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Only the dynamic filter type is carried over; the criteria and date groupings read from
		/// continuations are not used here.
		/// </summary>
		public Filter GetFilter()
		{
			return new DynamicFilter() { Type = cft };
		}

	}

	class AF12DateInfo
	{
		ushort year;
		ushort month;
		ushort minute;
		uint reserved1;
		NodeType nodeType;
		ushort second;
		uint day;
		ushort hour;
		ushort unused1;


		enum NodeType
		{
			Year, Month, Day, Hour, Minute, Second
		}

		public AF12DateInfo(BinaryReader reader)
		{
			Read(reader);
		}

		/// <summary>
		/// Reads 24 bytes in this order, which differs from the field declarations; Write must keep
		/// the same order for a round trip.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			this.year = reader.ReadUInt16();
			this.month = reader.ReadUInt16();
			day = reader.ReadUInt32();
			this.hour = reader.ReadUInt16();
			this.minute = reader.ReadUInt16();
			this.second = reader.ReadUInt16();
			this.unused1 = reader.ReadUInt16();
			this.reserved1 = reader.ReadUInt32();
			this.nodeType = (NodeType)reader.ReadInt32();
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(year);
			writer.Write(month);
			writer.Write(day);
			writer.Write(hour);
			writer.Write(minute);
			writer.Write(second);
			writer.Write(unused1);
			writer.Write(reserved1);
			writer.Write((int)nodeType);
		}

	}

	class AF12Criteria
	{
		AFDOper doper;
		XLUnicodeStringNoCch str;

		public AF12Criteria(BinaryReader binaryReader)
		{
			Read(binaryReader);
		}
		/// <summary>
		/// Builds an equals-string criterion whose operand records the string's length, so Read can
		/// later size the string that follows it.
		/// </summary>
		public AF12Criteria(string s)
		{
			doper = new AFDOper();
			doper.grbitSign = AFDOper.grbitSignType.EqualTo;
			doper.vt = AFDOper.VtValueType.AFDOperStr;
			doper.vtValue = new AFDOper.AFDOperStr(s.Length);
			str = (XLUnicodeStringNoCch)s;
		}
		public AF12Criteria(AFDOper.grbitSignType type, double value)
		{
			doper = new AFDOper();
			doper.grbitSign = type;
			doper.vt = AFDOper.VtValueType.Xnum;
			doper.vtValue = value;
		}
		/// <summary>
		/// vt Ignored marks a criterion that carries no operand value.
		/// </summary>
		public AF12Criteria(AFDOper.grbitSignType type)
		{
			doper = new AFDOper();
			doper.grbitSign = type;
			doper.vt = AFDOper.VtValueType.Ignored;
		}

		/// <summary>
		/// The string has no length prefix: its character count comes from the cch of the
		/// AFDOperStr value, and it is read only for string criteria.
		/// </summary>
		public void Read(BinaryReader reader)
		{
			this.doper = new AFDOper();

			this.doper.Read(reader);

			this.str = new XLUnicodeStringNoCch();
			if (this.doper.vt == AFDOper.VtValueType.AFDOperStr)
			{
				var v = (AFDOper.AFDOperStr)this.doper.vtValue;
				str.Read(reader, v.cch);
			}
		}

		public void Write(BinaryWriter writer)
		{
			this.doper.Write(writer);
			if (this.doper.vt == AFDOper.VtValueType.AFDOperStr)
			{
				str.Write(writer);
			}
		}


	}
}
