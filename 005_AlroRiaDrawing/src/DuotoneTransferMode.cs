namespace AlroRia.Drawing
{
	/// <summary>
	/// How a duotone colour is laid over the tones: linearly or inverted; the member names are
	/// the attribute values.
	/// </summary>
	public enum DuotoneTransferMode
	{
		lin,
		invLin
	}
}
