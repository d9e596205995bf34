using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Functions
{
	/// <summary>
	/// A function that formulas call by name.
	/// </summary>
	public abstract class Function
	{
		/// <summary>
		/// Stands for an argument left out, as in =PMT(0.1,12,,1).
		/// </summary>
		public static readonly object Missing = new object();

		protected Function(string name)
		{
			Name = name;
		}

		/// <summary>
		/// The name written in formulas, upper case: SUM, ERROR.TYPE.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// The name shown to the user; the same as Name, functions being named in English.
		/// </summary>
		public virtual string LocalizedName
		{
			get { return Name; }
		}

		public abstract int MinimumParameterCount { get; }

		/// <summary>
		/// int.MaxValue when the function takes any number of arguments.
		/// </summary>
		public abstract int MaximumParameterCount { get; }

		/// <summary>
		/// Computes the function on arguments already computed: values, or the Cell or Range of
		/// reference arguments, or Missing.
		/// </summary>
		public abstract object Invoke(EvaluationContext context, object[] arguments);

		public override string ToString()
		{
			return Name;
		}
	}
}
