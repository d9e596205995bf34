namespace AlroRia.Graphics
{
	/// <summary>
	/// How an element placed on a sheet follows the cells: not at all (fixed size, not resizable),
	/// by its first cell, by its two corner cells, or at an absolute position.
	/// </summary>
	public enum AnchorFrameType
	{
		None,
		OneCell,
		TwoCell,
		Absolute,
	}
}
