using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// A filter criterion [MS-XLS 2.5.8]: the type of its value, the comparison, then 8 bytes of
	/// value (a number, the description of a string that follows, or a boolean or error).
	/// </summary>
	class AFDOper
	{
		public enum VtValueType : byte
		{
			Ignored = 0x00,
			RkNumber = 0x02,
			Xnum = 0x04,
			AFDOperStr = 0x06,
			BoolErr = 0x08,
			MatchAllBlanks = 0x0C,
			MatchNoBlanks = 0x0E,
		}

		public enum grbitSignType : byte
		{
			EqualsOrNotInList = 0,
			LessThan = 1,
			EqualTo = 2,
			LessThanOrEqual = 3,
			GreaterThan = 4,
			NotEqual = 5,
			GreaterThanOrEqual = 6,
		}

		/// <summary>
		/// A string criterion: its character count and whether the comparison is exact; the
		/// characters follow the criterion.
		/// </summary>
		public class AFDOperStr
		{
			public byte cch;
			public bool fCompare;

			public AFDOperStr(int count)
			{
				cch = (byte)count;
			}
		}

		public VtValueType vt;
		public grbitSignType grbitSign;
		/// <summary>
		/// A double, an AFDOperStr, or the 8 bytes read for other kinds.
		/// </summary>
		public object vtValue;

		public void Read(BinaryReader reader)
		{
			vt = (VtValueType)reader.ReadByte();
			grbitSign = (grbitSignType)reader.ReadByte();
			switch (vt)
			{
				case VtValueType.Xnum:
					vtValue = reader.ReadDouble();
					break;
				case VtValueType.AFDOperStr:
					reader.ReadUInt32();
					var str = new AFDOperStr(reader.ReadByte()) { fCompare = reader.ReadByte() != 0 };
					reader.ReadUInt16();
					vtValue = str;
					break;
				default:
					vtValue = reader.ReadBytes(8);
					break;
			}
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write((byte)vt);
			writer.Write((byte)grbitSign);
			if (vtValue is double)
				writer.Write((double)vtValue);
			else if (vtValue is AFDOperStr)
			{
				var str = (AFDOperStr)vtValue;
				writer.Write(0u);
				writer.Write(str.cch);
				writer.Write((byte)(str.fCompare ? 1 : 0));
				writer.Write((ushort)0);
			}
			else
				writer.Write(vtValue as byte[] ?? new byte[8]);
		}
	}
}
