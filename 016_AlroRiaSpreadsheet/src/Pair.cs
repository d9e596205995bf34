/*
 * A pair of values whose members are set only by the constructor. Equals and GetHashCode use the
 * default equality comparers of both types, so pairs work as dictionary keys.
 */
using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Two values kept together; pairs of equal values are equal.
	/// </summary>
	public struct Pair<TFirst, TSecond>
	{
		public Pair(TFirst first, TSecond second)
		{
			First = first;
			Second = second;
		}

		public TFirst First { get; private set; }
		public TSecond Second { get; private set; }

		public override bool Equals(object obj)
		{
			if (!(obj is Pair<TFirst, TSecond>))
				return false;
			var other = (Pair<TFirst, TSecond>)obj;
			return EqualityComparer<TFirst>.Default.Equals(First, other.First) && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
		}

		public override int GetHashCode()
		{
			// Multiplying the first hash by 31 stops (a, b) and (b, a) from always hashing alike;
			// null members hash to 0.
			return EqualityComparer<TFirst>.Default.GetHashCode(First) * 31 + EqualityComparer<TSecond>.Default.GetHashCode(Second);
		}
	}
}
