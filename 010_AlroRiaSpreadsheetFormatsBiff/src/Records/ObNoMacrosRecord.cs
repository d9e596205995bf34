/*
 * Marks BIFF record type ObNoMacros, which is handled through the IgnoredBiffRecord base.
 */
using System.Diagnostics;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// No Macros
	/// </summary>
	/// <CommentLastReviewed>May 2008</CommentLastReviewed>
	[DebuggerDisplay("0x009D, ObNoMacros")]
	internal class ObNoMacrosRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ObNoMacros; }
		}
	}
}
