namespace AlroRia.Chart
{
	/// <summary>
	/// A series or point drawn with a marker.
	/// </summary>
	public interface IMarkerOwner
	{
		Marker Marker { get; set; }
	}
}
