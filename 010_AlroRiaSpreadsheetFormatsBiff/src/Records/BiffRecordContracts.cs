using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The contract class named by BiffRecord's ContractClass attribute; it adds no conditions.
	/// </summary>
	[ContractClassFor(typeof(BiffRecord))]
	internal abstract class BiffRecordContracts : BiffRecord
	{
	}
}
