using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace AlroRia.Core
{
  /// <summary>
  /// Represents general format.
  /// </summary>
  public class GeneralFormat : Format
  {
    internal GeneralFormat()
      : base("General")
    {
    }

    /// <summary>
    /// Returns the formatted string of given value.
    /// </summary>
    /// <param name="o"></param>
    /// <param name="converter"></param>
    /// <returns></returns>
    public override object GetFormattedValue(object o, Formatting.IFormatValueConverter converter)
    {
      // Unsupported types are still formatted through ToString. Only a debug warning is written.
      if (!CanFormat(o))
        Debug.WriteLine("warning, can't format " + o);

      if (o == null)
        return "";
      else if (o is bool)
      {
        return Format.BooleanToString((bool)o);
      }
      else
        return o.ToString();
    }

    /// <summary>
    /// Checks whether or not this object can be formatted by the format.
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    public override bool CanFormat(object o)
    {
      if (o == null) return true;
      else if (o is bool) return true;
      else if (o is string) return true;
      else if (o is double) return true;
      else if (o is int) return true;
      else return false;
    }

    /// <summary>
    /// Identifies the tokens needed to format the value of cell.
    /// </summary>
    /// <param name="list"></param>
    internal override void Analyze(List<Formatting.FormatToken> list)
    {
      // nothing
    }

    /// <summary>
    /// Gets the category of the format.
    /// </summary>
    public override FormatCategory Category
    {
      get { return FormatCategory.General; }
    }

    /// <summary>
    /// Returns the formatted string of given value, but limits the amount of characters
    /// to display.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="maxCount"></param>
    /// <returns></returns>
    public object GetFormattedValue(object value, int maxCount)
    {
      if (value is double)
      {
        double f = (double)value;

        string str = f.ToString();
        int len = str.Length;

        // The default ToString is culture-dependent. If its text already fits, it is returned
        // unchanged.
        if (str.Length <= maxCount)
          return str;

        // Precisions G{maxCount} down to G0 are tried, and the first result that fits is returned.
        // G0 uses the default precision, just like plain G.
        for (int i = maxCount; i >= 0; i--)
        {
          string formatted = f.ToString("G" + i);
          if (formatted.Length <= maxCount)
            return formatted;
          else if (formatted.Length < len)
          {
            len = Math.Min(formatted.Length, len);
            str = formatted;
          }
        }

        return str;
      }

      // Only doubles are shortened. Other values are formatted with no character limit.
      return GetFormattedValue(value);
    }
  }
}
