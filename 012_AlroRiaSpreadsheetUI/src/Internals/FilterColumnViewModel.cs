namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// One column of an auto filter, as shown by its drop-down.
	/// </summary>
	internal class FilterColumnViewModel
	{
		public FilterColumnViewModel(FilterColumn model)
		{
			Model = model;
		}

		public FilterColumn Model { get; private set; }
	}
}
