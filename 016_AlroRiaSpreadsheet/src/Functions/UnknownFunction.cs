using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Functions
{
	/// <summary>
	/// A function name that no add-in defines; the formula keeps it and computes #NAME?.
	/// </summary>
	public class UnknownFunction : Function
	{
		public UnknownFunction(string name)
			: base(name)
		{
		}

		public override int MinimumParameterCount
		{
			get { return 0; }
		}

		public override int MaximumParameterCount
		{
			get { return 0; }
		}

		public override object Invoke(EvaluationContext context, object[] arguments)
		{
			return Errors.NameError;
		}
	}
}
