using System;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// The conversions a function parameter accepts beyond the plain ones, from its attributes.
	/// </summary>
	[Flags]
	internal enum ConversionOptions
	{
		None = 0,
		DoubleToBoolean = 1,
		NullToBoolean = 2,
		DoubleToDateTime = 4,
		StringToDateTime = 8,
		DoubleToEnum = 16,
		NullsAsZero = 32,
		All = 63,
	}
}
