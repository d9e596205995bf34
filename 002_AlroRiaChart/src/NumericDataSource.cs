using System;
using System.Collections.Generic;
using AlroRia.Core.Serialization;

namespace AlroRia.Chart
{
	/// <summary>
	/// Numeric data ("numRef" or "numLit"), telling its owner when its values change.
	/// </summary>
	public abstract class NumericDataSource : DataSource
	{
		public abstract IEnumerable<NumericValue> NumericValues { get; }

		public event EventHandler ValueChanged;

		protected void OnValueChanged()
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Reads the wrapper element of that name, which must come next.
		/// </summary>
		internal static NumericDataSource ReadNumericDataSource(string name, ReadContext context)
		{
			using (ReadContext c = context.Read(name))
			{
				return ReadContent(c);
			}
		}

		internal static NumericDataSource ReadOptionalNumericDataSource(string name, ReadContext context)
		{
			return context.ReaderLocalName == name ? ReadNumericDataSource(name, context) : null;
		}

		internal static NumericDataSource ReadContent(ReadContext context)
		{
			switch (context.ReaderLocalName)
			{
				case "numRef":
					return context.ReadElement<NumericReference>();
				case "numLit":
					return context.ReadElement<NumericLiteral>();
				default:
					return null;
			}
		}
	}
}
