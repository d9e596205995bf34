/*
 * Converts a computed value to the type of a function parameter and returns an Error value instead
 * of throwing when it cannot. Convert tries its cases in a fixed order: values returned as they
 * are, errors and null references, text, logical values, dates, enumerations, types with a static
 * Parse(string), then primitive numbers and decimal through the double converter. The looser
 * conversions happen only when their ConversionOptions flag is set, which Allowed checks.
 */
using System;
using System.Globalization;
using System.Reflection;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// Turns a value into the type of a function parameter. The result is an Error when the value
	/// is one, or when it cannot be converted (#VALUE!).
	/// </summary>
	internal static class ArgumentConverter
	{
		/// <summary>
		/// Null stands for nothing given: "" as text, and 0 or FALSE only where the options allow.
		/// </summary>
		public static object Convert(object value, Type type, ConversionOptions options, Worksheet worksheet)
		{
			// This check runs before the error check, so an Error reaches an object or Error
			// parameter unchanged.
			if (type == typeof(object) || (value != null && type.IsInstanceOfType(value)))
				return value;
			// Null for a reference type other than string stays null.
			if (value is Error || (value == null && !type.IsValueType && type != typeof(string)))
				return value;
			if (type == typeof(string))
				return Values.ToText(value);
			if (type == typeof(bool))
			{
				if (value == null)
					return Allowed(options, ConversionOptions.NullToBoolean, false);
				if (value is double)
					return Allowed(options, ConversionOptions.DoubleToBoolean, (double)value != 0);
				bool b;
				// Text converts only through bool.TryParse, so "True" works but "1" gives #VALUE!.
				return value is string && bool.TryParse((string)value, out b) ? (object)b : Errors.ValueError;
			}
			if (type == typeof(DateTime))
			{
				DateTime date;
				if (value is double)
					return Allowed(options, ConversionOptions.DoubleToDateTime, worksheet.Workbook.DoubleToDateTime((double)value));
				if (value is string && (options & ConversionOptions.StringToDateTime) != 0 && DateTime.TryParse((string)value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
					return date;
				return Errors.ValueError;
			}
			if (type.IsEnum)
			{
				if (value is double)
					return Allowed(options, ConversionOptions.DoubleToEnum, Enum.ToObject(type, (int)(double)value));
				return value != null && value.GetType().IsPrimitive ? Enum.ToObject(type, value) : Errors.ValueError;
			}
			MethodInfo parse = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
			// Primitives are left out here so that they go through the number conversion below; a
			// Parse that throws gives #NUM!.
			if (parse != null && value != null && !type.IsPrimitive)
			{
				try
				{
					return parse.Invoke(null, new object[] { Values.ToText(value) });
				}
				catch (TargetInvocationException)
				{
					return Errors.NumError;
				}
			}
			if (type.IsPrimitive || type == typeof(decimal))
			{
				if (value == null)
					return (options & ConversionOptions.NullsAsZero) != 0 ? System.Convert.ChangeType(0, type) : Errors.ValueError;
				var data = new ConversionData(worksheet.Workbook, worksheet, value, typeof(double));
				CompositeArgumentConverter.ToDoubleConverter().Convert(data);
				if (!data.Successful)
					return Errors.ValueError;
				if (data.Error != null)
					return data.Error;
				double d = (double)data.Result;
				// Other numeric types take the truncated value: 3.9 for an int parameter becomes
				// 3, and -3.9 becomes -3.
				return type == typeof(double) ? d : System.Convert.ChangeType(Math.Truncate(d), type, CultureInfo.InvariantCulture);
			}
			return Errors.ValueError;
		}

		private static object Allowed(ConversionOptions options, ConversionOptions needed, object result)
		{
			return (options & needed) != 0 ? result : Errors.ValueError;
		}
	}
}
