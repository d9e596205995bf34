using System;

namespace AlroRia.Core
{
  /// <summary>
  /// Represents a fraction, which could be an integer.
  /// </summary>
  public struct Fraction
  {
    private int numerator;
    private int denominator;
    private int integerPart;

    /// <summary>
    /// Initializes the fraction to the given components.
    /// </summary>
    /// <param name="intPart">Integer part.</param>
    /// <param name="num">Number.</param>
    /// <param name="denominator">Denominator.</param>
    public Fraction(int intPart, int num, int denominator)
    {
      if (denominator == 0)
        throw new ArgumentException("denominator");

      integerPart = intPart;
      numerator = num;
      this.denominator = denominator;
    }

    /// <summary>
    /// Parses the specified string into a fraction object.
    /// </summary>
    /// <param name="s">The string to be parsed.</param>
    /// <param name="f">The output fraction.</param>
    /// <returns>True if able to parse, false otherwise.</returns>
    public static bool TryParse(string s, out Fraction f)
    {
      // Trim runs before the index lookups so that leading or trailing spaces are not read as the
      // integer separator.
      s = s.Trim();

      f = default(Fraction);

      int space = s.IndexOf(' ');
      int slash = s.IndexOf('/');

      // Also returns false when there is a space but no slash, since -1 is then below the space
      // index; "1 2" is rejected while "3" and "1/2" go on.
      if (slash < space) // fraction encountered before integer, fails
        return false;

      if (slash == -1)
      {
        int i;
        if (int.TryParse(s, out i)) // find pure interger
        {
          f = new Fraction();
          f.integerPart = i;
          f.denominator = 1;
          return true;
        }
        return false;
      }
      else
      {
        string[] parts = s.Split('/');
        if (parts.Length != 2)
          return false;
        string denomStr = parts[1];
        int denom;
        if (!int.TryParse(denomStr, out denom) || denom == 0)
          return false;

        string integerStr = null;
        string number = null;

        if (space >= 0) // integer part might be present
        {
          // This splits the text left of the slash. Exactly one space must separate the integer
          // from the numerator, so "1  2/3" fails.
          parts = parts[0].Split(' ');
          if (parts.Length != 2)
            return false;
          integerStr = parts[0];
          number = parts[1];
        }
        else
          number = parts[0];

        int numerator;
        if (!int.TryParse(number, out numerator))
          return false;

        int intpart = 0;
        if (integerStr != null)
        {
          if (!int.TryParse(integerStr, out intpart))
            return false;
        }

        f = new Fraction();
        f.integerPart = intpart;
        f.numerator = numerator;
        f.denominator = denom;

        return true;
      }
    }

    /// <summary>
    /// Calculates the fraction with the given value and requiring denominator.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="denominator"></param>
    /// <returns></returns>
    public static Fraction Calculate(double value, int denominator)
    {
      Fraction f = new Fraction();

      f.IntegerPart = (int)Math.Truncate(value);
      // Truncate rounds toward zero, so the remainder has the value's sign: -1.25 with
      // denominator 4 gives integer part -1 and numerator -1 (-0.25 * 4).
      double frac = (value - f.IntegerPart) * denominator;

      f.Denominator = denominator; ;
      f.Numerator = (int)Math.Round(frac);

      return f;
    }

    /// <summary>
    /// Finds the closest fraction represented by the specified value.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="maxDenominator"></param>
    /// <returns></returns>
    public static Fraction FindClosest(double value, int maxDenominator)
    {
      Fraction fraction = new Fraction();
      // Starting at 1.0 lets any candidate win, because each rounded candidate is within half of
      // 1/i of the value.
      double closeness = 1.0;

      // Only a strictly smaller error replaces the best, so on a tie the smallest denominator
      // wins. If maxDenominator is below 1, the default fraction with denominator 0 is returned.
      for (int i = 1; i <= maxDenominator; i++)
      {
        Fraction f = Fraction.Calculate(value, i);
        double diff = Math.Abs(f.ToDouble() - value);
        if (diff < closeness)
        {
          fraction = f;
          closeness = diff;
        }
      }

      return fraction;
    }

    /// <summary>
    /// Gets or sets the numerator.
    /// </summary>
    public int Numerator
    {
      get { return numerator; }
      set { numerator = value; }
    }

    /// <summary>
    /// Gets or sets the denominator.
    /// </summary>
    public int Denominator
    {
      get { return denominator; }
      set { denominator = value; }
    }

    /// <summary>
    /// Gets or sets the integer part.
    /// </summary>
    public int IntegerPart
    {
      get { return integerPart; }
      set { integerPart = value; }
    }

    /// <summary>
    /// Converts the value of the current fraction to its floating-
    /// point equivalent.
    /// </summary>
    /// <returns>A floating-point number that is equivalent to the value
    /// of the current fraction.</returns>
    public double ToDouble()
    {
      // This guards default instances and the result of FindClosest when it had no candidates.
      if (denominator == 0)
        throw new NotSupportedException();

      return (double)integerPart + (double)numerator / (double)denominator;
    }

    /// <summary>
    /// Converts the numeric value of this instance to its equivalent string representation.
    /// </summary>
    /// <returns>The string representation of the value of this instance.</returns>
    public override string ToString()
    {
      // A zero integer part is left out only when a fraction follows, so 0.5 at denominator 2
      // prints "1/2", while exactly 0 prints "0" followed by the padding.
      if (integerPart == 0 && numerator != 0)
        return fractionPart;
      else
        return string.Format("{0} {1}", integerPart, fractionPart);
    }

    private string fractionPart
    {
      get
      {
        // A zero numerator prints three spaces instead of "0/d". After an integer part the sign
        // is the integer's, so -1.25 prints "-1 1/4".
        if (numerator == 0)
          return "   ";
        else
          return string.Format("{0}/{1}", integerPart == 0 ? numerator : Math.Abs(numerator), denominator);
      }
    }
  }

}
