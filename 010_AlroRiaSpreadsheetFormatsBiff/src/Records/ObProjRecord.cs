/*
 * Marks BIFF record type ObProj, which is handled through the IgnoredBiffRecord base.
 */
using System.Diagnostics;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Object Project
	/// </summary>
	/// <CommentLastReviewed>May 2008</CommentLastReviewed>
	[DebuggerDisplay("0x00D3, ObProj")]
	internal class ObProjRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ObProj; }
		}
	}
}
