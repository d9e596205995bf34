using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Functions
{
	/// <summary>
	/// A public static method of an add-in called as a function. Arguments are matched to the
	/// parameters in order and converted as the attributes of the parameter, the method and its
	/// class allow; [WorksheetContext] and [CellContext] parameters take the formula's worksheet
	/// and cell instead of an argument. An error argument for a parameter that is not an object
	/// is the result without calling the method, and exceptions become error values.
	/// </summary>
	public class AddInFunction : Function
	{
		private readonly ParameterInfo[] _parameters;
		private readonly ParameterInfo[] _argumentParameters;

		public AddInFunction(AddIn addIn, MethodInfo method)
			: base(GetName(method))
		{
			AddIn = addIn;
			Method = method;
			_parameters = method.GetParameters();
			_argumentParameters = _parameters.Where(p => !p.IsDefined(typeof(WorksheetContextAttribute), false) && !p.IsDefined(typeof(CellContextAttribute), false)).ToArray();
		}

		public AddIn AddIn { get; private set; }
		public MethodInfo Method { get; private set; }

		public override int MinimumParameterCount
		{
			get { return _argumentParameters.Count(p => !p.IsDefined(typeof(OptionalAttribute), false) && !IsParams(p)); }
		}

		public override int MaximumParameterCount
		{
			get { return _argumentParameters.Any(IsParams) ? int.MaxValue : _argumentParameters.Length; }
		}

		private static string GetName(MethodInfo method)
		{
			var attribute = (AddInFunctionAttribute)Attribute.GetCustomAttribute(method, typeof(AddInFunctionAttribute));
			return attribute != null && attribute.Name != null ? attribute.Name : method.Name.ToUpperInvariant();
		}

		private static bool IsParams(ParameterInfo parameter)
		{
			return parameter.IsDefined(typeof(ParamArrayAttribute), false);
		}

		public override object Invoke(EvaluationContext context, object[] arguments)
		{
			var values = new object[_parameters.Length];
			int next = 0;
			for (int i = 0; i < _parameters.Length; i++)
			{
				ParameterInfo parameter = _parameters[i];
				if (parameter.IsDefined(typeof(WorksheetContextAttribute), false))
					values[i] = context.Worksheet;
				else if (parameter.IsDefined(typeof(CellContextAttribute), false))
					values[i] = context.Cell;
				else if (IsParams(parameter))
				{
					Type elementType = parameter.ParameterType.GetElementType();
					var items = new List<object>();
					for (; next < arguments.Length; next++)
					{
						Error error = AddItems(arguments[next], parameter, elementType, context, items);
						if (error != null)
							return error;
					}
					Array array = Array.CreateInstance(elementType, items.Count);
					for (int j = 0; j < items.Count; j++)
						array.SetValue(items[j], j);
					values[i] = array;
				}
				else
				{
					object argument = next < arguments.Length ? arguments[next] : Missing;
					next++;
					var optional = (OptionalAttribute)Attribute.GetCustomAttribute(parameter, typeof(OptionalAttribute));
					if (argument == Missing && optional != null)
						argument = Values.Normalize(optional.DefaultValue);
					else
						argument = ToParameter(argument == Missing ? null : argument, parameter, context);
					object value = ArgumentConverter.Convert(argument, parameter.ParameterType, GetOptions(parameter), context.Worksheet);
					if (value is Error && parameter.ParameterType != typeof(object) && parameter.ParameterType != typeof(Error))
						return value;
					values[i] = value;
				}
			}
			if (next < arguments.Length)
				return Errors.ValueError;
			try
			{
				return ToResult(Method.Invoke(null, values));
			}
			catch (TargetInvocationException exception)
			{
				return ToError(exception.InnerException);
			}
		}

		/// <summary>
		/// A reference argument as the parameter takes it: the reference itself for cell, range
		/// and [NoCellAccess] parameters, an array of its values for arrays, and otherwise the value
		/// of the cell (for a range of several cells, the one in line with the formula's cell, or
		/// all values as an array for an object parameter without [AccessCellValue]). An empty
		/// cell is 0, or null with [AccessCellValue(AcceptNull = true)].
		/// </summary>
		private object ToParameter(object argument, ParameterInfo parameter, EvaluationContext context)
		{
			Type type = parameter.ParameterType;
			var range = argument as Range;
			var cell = argument as Cell;
			if (range == null && cell == null)
				return type == typeof(IArray) && argument != null && !(argument is IArray) ? new ArrayValue(new[,] { { argument } }) : argument;
			if (parameter.IsDefined(typeof(NoCellAccessAttribute), false))
				return argument;
			if (type == typeof(IRange))
				return range ?? cell.ToRange();
			if (type == typeof(IArray))
				return Values.AsArray(range) ?? new ArrayValue(new[,] { { (range != null ? range.TopLeftCell : cell).Value } });
			var access = (AccessCellValueAttribute)GetAttribute(parameter, typeof(AccessCellValueAttribute));
			if (range != null)
			{
				if (type == typeof(ICell) && parameter.IsDefined(typeof(AcceptsRangeFirstCellAttribute), false))
					return range.FirstCell;
				if (type == typeof(object) && access == null && (range.RowSpan > 1 || range.ColumnSpan > 1))
					return Values.AsArray(range);
				cell = Values.Intersect(range, context.Cell);
				if (cell == null)
					return Errors.ValueError;
			}
			if (type == typeof(ICell))
				return cell;
			object value = cell.Value;
			return value == null && (access == null || !access.AcceptNull) ? 0d : value;
		}

		/// <summary>
		/// The items one argument gives a params array: each value of a range or array that
		/// converts (empty cells, and text or logical values that do not, are skipped), or the
		/// argument itself, which must convert. The first error met is returned.
		/// </summary>
		private Error AddItems(object argument, ParameterInfo parameter, Type elementType, EvaluationContext context, List<object> items)
		{
			ConversionOptions options = GetOptions(parameter);
			if (parameter.IsDefined(typeof(TreatArrayValueColumnAsDateTimeArrayAttribute), false))
				options |= ConversionOptions.DoubleToDateTime;
			if (argument == Missing)
				argument = null;
			IEnumerable<object> many = null;
			if (elementType == typeof(object))
				argument = argument is Range || argument is Cell ? ToParameter(argument, parameter, context) : argument;
			else if (argument is Range || argument is Cell)
				many = (argument as Range ?? ((Cell)argument).ToRange()).GetNonEmptyCells().Select(c => c.Value);
			else if (argument is IArray)
				many = (IArray)argument;
			if (many == null)
			{
				object value = ArgumentConverter.Convert(argument, elementType, options, context.Worksheet);
				if (value is Error && elementType != typeof(object))
					return (Error)value;
				items.Add(value);
				return null;
			}
			foreach (object item in many)
			{
				if (item is Error)
					return (Error)item;
				if (item is string || item is bool || item == null)
					continue;
				object value = ArgumentConverter.Convert(item, elementType, options, context.Worksheet);
				if (!(value is Error))
					items.Add(value);
			}
			return null;
		}

		private ConversionOptions GetOptions(ParameterInfo parameter)
		{
			ConversionOptions options = ConversionOptions.None;
			if (GetAttribute(parameter, typeof(AllowDoubleToBooleanConversionAttribute)) != null)
				options |= ConversionOptions.DoubleToBoolean;
			if (GetAttribute(parameter, typeof(AllowNullToBooleanConversionAttribute)) != null)
				options |= ConversionOptions.NullToBoolean;
			if (GetAttribute(parameter, typeof(AllowDoubleToDateTimeConversionAttribute)) != null)
				options |= ConversionOptions.DoubleToDateTime;
			if (GetAttribute(parameter, typeof(AllowStringToDateTimeConversionAttribute)) != null)
				options |= ConversionOptions.StringToDateTime;
			if (GetAttribute(parameter, typeof(AllowDoubleToEnumConversionAttribute)) != null)
				options |= ConversionOptions.DoubleToEnum;
			if (GetAttribute(parameter, typeof(TreatNullsAsZeroAttribute)) != null)
				options |= ConversionOptions.NullsAsZero;
			return options;
		}

		/// <summary>
		/// The attribute on the parameter, else on the method, else on its class.
		/// </summary>
		private Attribute GetAttribute(ParameterInfo parameter, Type attributeType)
		{
			return Attribute.GetCustomAttribute(parameter, attributeType)
				?? Attribute.GetCustomAttribute(Method, attributeType)
				?? Attribute.GetCustomAttribute(Method.DeclaringType, attributeType);
		}

		/// <summary>
		/// Numbers and enumeration values become doubles, values of other types their text.
		/// </summary>
		private static object ToResult(object result)
		{
			if (result == null || result is double || result is string || result is bool || result is Error
				|| result is DateTime || result is IArray || result is IRange || result is ICell)
				return result;
			if (result is Enum)
				return System.Convert.ToDouble(result);
			object normalized = Values.Normalize(result);
			return normalized is double ? normalized : result.ToString();
		}

		private static Error ToError(Exception exception)
		{
			if (exception is ErrorException)
				return ((ErrorException)exception).Error;
			if (exception is DivideByZeroException)
				return Errors.DivError;
			if (exception is ArgumentException || exception is ArithmeticException)
				return Errors.NumError;
			if (exception.GetType().Name == "RefException")
				return Errors.RefError;
			return Errors.ValueError;
		}
	}
}
