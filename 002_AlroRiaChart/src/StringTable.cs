namespace AlroRia.Chart
{
	/// <summary>
	/// Texts shown to the user.
	/// </summary>
	internal static class StringTable
	{
		/// <summary>
		/// The start of a generated series name, followed by the series number.
		/// </summary>
		internal static string Series
		{
			get { return "Series"; }
		}
	}
}
