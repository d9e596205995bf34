using System;
using System.Globalization;

namespace AlroRia.Spreadsheet.Extensibility
{
   /// <summary>
   /// A complex number as the engineering functions take and give it: in a sheet it is text such
   /// as "3+4i" or "-2.5j", so Parse reads that text and ToString writes it. Suffix is 'i' or
   /// 'j'; a default value has none and takes the suffix of the first number it is combined with.
   /// </summary>
   public struct Complex
   {
      public Complex(double real, double imaginary, char suffix)
         : this()
      {
         Real = real;
         Imaginary = imaginary;
         Suffix = suffix;
      }

      public double Real { get; private set; }
      public double Imaginary { get; private set; }
      public char Suffix { get; private set; }

      public double Module
      {
         get { return Math.Sqrt(Real * Real + Imaginary * Imaginary); }
      }

      /// <summary>
      /// The argument in radians, in (-pi, pi].
      /// </summary>
      public double Theta
      {
         get { return Math.Atan2(Imaginary, Real); }
      }

      public Complex Conjugate()
      {
         return new Complex(Real, -Imaginary, Suffix);
      }

      private static char SuffixOf(Complex a, Complex b)
      {
         return a.Suffix != '\0' ? a.Suffix : b.Suffix;
      }

      public static Complex operator +(Complex a, Complex b)
      {
         return new Complex(a.Real + b.Real, a.Imaginary + b.Imaginary, SuffixOf(a, b));
      }

      public static Complex operator -(Complex a, Complex b)
      {
         return new Complex(a.Real - b.Real, a.Imaginary - b.Imaginary, SuffixOf(a, b));
      }

      public static Complex operator *(Complex a, Complex b)
      {
         return new Complex(a.Real * b.Real - a.Imaginary * b.Imaginary,
            a.Real * b.Imaginary + a.Imaginary * b.Real, SuffixOf(a, b));
      }

      public static Complex operator *(Complex a, double d)
      {
         return new Complex(a.Real * d, a.Imaginary * d, a.Suffix);
      }

      /// <summary>
      /// A zero divisor gives infinities or NaN; IMDIV checks for it first.
      /// </summary>
      public static Complex operator /(Complex a, Complex b)
      {
         double d = b.Real * b.Real + b.Imaginary * b.Imaginary;
         return new Complex((a.Real * b.Real + a.Imaginary * b.Imaginary) / d,
            (a.Imaginary * b.Real - a.Real * b.Imaginary) / d, SuffixOf(a, b));
      }

      /// <summary>
      /// Reads "x", "yi", "x+yi" or "x-yi" (j for i too; "i" alone is 1i), with invariant-culture
      /// numbers. Anything else throws ErrorException with #NUM!, as the spreadsheet does.
      /// </summary>
      public static Complex Parse(string text)
      {
         string s = text.Trim();
         char suffix = 'i';
         double real = 0, imaginary = 0;
         if (s.EndsWith("i") || s.EndsWith("j"))
         {
            suffix = s[s.Length - 1];
            s = s.Substring(0, s.Length - 1);
            // The imaginary part starts at the last sign that is not the first character and
            // not an exponent's sign.
            int split = s.Length - 1;
            while (split > 0 && !((s[split] == '+' || s[split] == '-') && char.ToUpperInvariant(s[split - 1]) != 'E'))
               split--;
            string im = s.Substring(split);
            if (im == "" || im == "+" || im == "-")
               im += "1";
            if (!TryParse(im, out imaginary) || (split > 0 && !TryParse(s.Substring(0, split), out real)))
               throw new ErrorException(Errors.NumError);
         }
         else if (!TryParse(s, out real))
            throw new ErrorException(Errors.NumError);
         return new Complex(real, imaginary, suffix);
      }

      private static bool TryParse(string s, out double d)
      {
         return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
      }

      /// <summary>
      /// Writes the form Parse reads: "3+4i", "3", "4i", "-i".
      /// </summary>
      public override string ToString()
      {
         string re = Real.ToString("R", CultureInfo.InvariantCulture);
         if (Imaginary == 0)
            return re;
         string im = Imaginary == 1 ? "" : Imaginary == -1 ? "-" : Imaginary.ToString("R", CultureInfo.InvariantCulture);
         string suffix = (Suffix == '\0' ? 'i' : Suffix).ToString();
         if (Real == 0)
            return im + suffix;
         return re + (Imaginary > 0 ? "+" : "") + im + suffix;
      }
   }
}
