/*
 * Declares three static string-to-int lookup tables shared within the assembly.
 */
using System.Collections.Generic;

internal static class ConvertHelper {
	internal static Dictionary<string, int> binCalcTable, octCalcTable, hexCalcTable;
}
