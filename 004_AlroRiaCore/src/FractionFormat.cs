using System;
using System.Collections.Generic;

namespace AlroRia.Core
{
  /// <summary>
  /// Represents fraction format.
  /// </summary>
  public class FractionFormat : Format
  {
    private int denominator;
    private readonly int maxDenominator;
    private string denominatorFormat;

    public FractionFormat(string code)
      : base(code)
    {
      string s = code;
      // Spaces and '#' are removed first, so "# ??/??" becomes "??/??", and splitting on '/' must
      // then give exactly two parts.
      s = s.Replace(" ", "");
      s = s.Replace("#", "");

      var parts = s.Split('/');
      if (parts.Length != 2)
        throw new ArgumentException("code");

      // A numeric denominator such as "# ?/8" fixes it at 8. Any other text is treated as digit
      // placeholders.
      if (int.TryParse(parts[1], out denominator))
      {
      }
      else
      {
        denominator = 0;
        denominatorFormat = parts[1];
        // The placeholder count sets the search limit: "??" gives 100, so FindClosest tries
        // denominators 1 to 100 inclusive.
        maxDenominator = (int)Math.Pow(10, denominatorFormat.Length);
      }
    }

    /// <summary>
    /// Gets the formatted value.
    /// </summary>
    /// <param name="o"></param>
    /// <param name="converter"></param>
    /// <returns></returns>
    public override object GetFormattedValue(object o, Formatting.IFormatValueConverter converter)
    {
      // no formatting needed
      if (!(o is double))
        return o;

      double value = (double)o;
      // A non-zero denominator means fixed mode. Zero means the closest fraction within
      // maxDenominator.
      if (denominator != 0)
        return Fraction.Calculate(value, denominator).ToString();

      return Fraction.FindClosest(value, maxDenominator).ToString();
    }

    /// <summary>
    /// Checks whether or not this object can be formatted by the format.
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    public override bool CanFormat(object o)
    {
      return (o is double);
    }

    /// <summary>
    /// Identifies the tokens needed to format the value of cell.
    /// </summary>
    /// <param name="list"></param>
    internal override void Analyze(List<Formatting.FormatToken> list)
    {
      // Exactly five tokens are expected, with the denominator last. A NumericToken selects
      // closest-fraction mode, and an IntegerToken fixes the denominator.
      if (list.Count == 5)
      {
        var denominatorToken = list[4];
        if (denominatorToken is Formatting.NumericToken)
        {
          denominator = 0;
          denominatorFormat = ((Formatting.NumericToken)denominatorToken).Value;
        }
        else if (denominatorToken is Formatting.IntegerToken)
        {
          denominator = ((Formatting.IntegerToken)denominatorToken).Value;
        }
        else
          throw new NotImplementedException();
      }
      else
        throw new NotImplementedException();
    }

    /// <summary>
    /// Gets the category of the format.
    /// </summary>
    public override FormatCategory Category
    {
      get { return FormatCategory.Fraction; }
    }
  }
}
