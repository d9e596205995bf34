namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What the cells of a range accept, with the messages shown while entering and on a wrong
	/// entry. The formulas are bounds or, for a list, its items.
	/// </summary>
	public class DataValidation
	{
		internal ExpressionFormula _formula1;
		internal ExpressionFormula _formula2;

		public Range Range { get; set; }
		public DataValidationType Type { get; set; }
		public DataValidationOperator Operator { get; set; }
		public DataValidationErrorStyle ErrorStyle { get; set; }
		public DataValidationImeMode ImeMode { get; set; }
		public bool AllowBlank { get; set; }
		public bool DropDownVisible { get; set; }
		public bool ShowInputMessage { get; set; }
		public bool ShowErrorMessage { get; set; }
		public string Prompt { get; set; }
		public string PromptTitle { get; set; }
		public string Error { get; set; }
		public string ErrorTitle { get; set; }

		public ExpressionFormula Formula1 { get { return _formula1; } set { _formula1 = value; } }
		public ExpressionFormula Formula2 { get { return _formula2; } set { _formula2 = value; } }
	}
}
