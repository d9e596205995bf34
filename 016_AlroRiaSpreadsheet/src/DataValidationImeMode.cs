namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The input method state while a validated cell is edited; the values are those of the BIFF Dv record.
	/// </summary>
	public enum DataValidationImeMode
	{
		NoControl,
		On,
		Off,
		Disabled,
		Hiragana,
		FullKatakana,
		HalfKatakana,
		FullAlpha,
		HalfAlpha,
		FullHangul,
		HalfHangul,
	}
}
