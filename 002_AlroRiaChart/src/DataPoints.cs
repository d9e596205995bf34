using System.Collections.ObjectModel;

namespace AlroRia.Chart
{
	/// <summary>
	/// The points of a series that are formatted on their own.
	/// </summary>
	public class DataPoints : ObservableCollection<DataPoint>
	{
	}
}
