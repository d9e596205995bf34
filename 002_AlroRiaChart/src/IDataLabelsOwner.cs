namespace AlroRia.Chart
{
	/// <summary>
	/// A chart or series that can label its values.
	/// </summary>
	public interface IDataLabelsOwner
	{
		DataLabels DataLabels { get; set; }
	}
}
