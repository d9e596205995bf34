using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A fill going through its stops: linear along Degree, or rectangular from the edges given
	/// by Left, Right, Top and Bottom (0 to 1) inward. Fills with the same values are equal.
	/// </summary>
	public class GradientFill : Fill
	{
		private readonly List<GradientStop> _stops = new List<GradientStop>();

		public GradientType GradientType { get; set; }
		public double Degree { get; set; }
		public double Left { get; set; }
		public double Right { get; set; }
		public double Top { get; set; }
		public double Bottom { get; set; }

		public IList<GradientStop> Stops { get { return _stops; } }

		public override bool Equals(object obj)
		{
			var other = obj as GradientFill;
			return other != null && other.GradientType == GradientType && other.Degree == Degree && other.Left == Left && other.Right == Right
				&& other.Top == Top && other.Bottom == Bottom && other._stops.SequenceEqual(_stops);
		}

		public override int GetHashCode()
		{
			return (int)GradientType ^ Degree.GetHashCode() ^ _stops.Count;
		}
	}
}
