namespace AlroRia.Chart
{
	/// <summary>
	/// A series whose points can be formatted one by one.
	/// </summary>
	public interface IDataPointOwner
	{
		DataPoints DataPoints { get; }
	}
}
