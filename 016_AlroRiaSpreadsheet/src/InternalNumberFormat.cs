namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A number format as a file stores it: a built-in format by id, or a code with its id.
	/// </summary>
	public class InternalNumberFormat
	{
		public InternalNumberFormat(string code, ushort id)
		{
			Code = code ?? (id < 164 ? StandardFormats.GetFormat(id).Code : null);
			Id = id;
		}

		public string Code { get; private set; }
		public ushort Id { get; private set; }
	}
}
