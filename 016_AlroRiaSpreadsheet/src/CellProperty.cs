namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A property of cell formatting that can be set by name.
	/// </summary>
	public enum CellProperty
	{
		Foreground,
		Format,
		HorizontalAlignment,
		VerticalAlignment,
		WrapText,
		Locked,
		Hidden,
		BackgroundFill,
		FontFamily,
		FontSize,
		FontBold,
		FontItalic,
		FontUnderline,
		FontForeColor,
		/// <summary>
		/// Not a formatting value: setting it recomputes the formulas of the cells.
		/// </summary>
		ForceFormulaRecalculation,
	}
}
