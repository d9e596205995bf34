/*
 * Builds WPF path geometry through a list of points, either as straight lines or smoothed with
 * Bezier segments. CreateCurve is the entry point. For smoothing, it starts a figure at the first
 * point and appends segments from GetSegments. Each smooth join takes its control points from
 * GetControlPoints, which uses the point and its two neighbours. That keeps the tangent at each
 * interior point shared by the curves on both sides of it.
 */
namespace AlroRia.Chart.UI
{
	using System.Collections.Generic;
	using System.Diagnostics.Contracts;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Media.Animation;


	/// <summary>
	/// Takes a PointCollection and makes a Bezier curve through the points
	/// </summary>
	internal class CurveFactory
	{
		private readonly PointCollection points;
		private readonly double k = 1;

		public CurveFactory(PointCollection points)
		{
			this.points = points;
		}


		public static Geometry CreateCurve(PointCollection spoints, bool isSmooth)
		{
			// An empty collection yields null, not an empty geometry.
			if (spoints.Count == 0) return null;

			// With smoothing off or a single point, this is a plain polyline through all the
			// points.
			if (!isSmooth || spoints.Count < 2)
				return new PathGeometry(new List<PathFigure>() { new PathFigure(spoints[0], new List<PathSegment>() { new PolyLineSegment(spoints, true) }, false) });

			IEnumerable<PathSegment> segments =
				new CurveFactory(spoints).GetSegments();

			return new PathGeometry(new[] { new PathFigure(spoints[0], segments, false) });
		}

		private IEnumerable<PathSegment> GetSegments()
		{
			Contract.Assert(points.Count > 1);
			// With two points there is nothing to smooth, so GetSegment returns a straight line.
			if (points.Count == 2)
			{
				yield return GetSegment();
			}
			else if (points.Count == 3)
			{
				// With three points, both quadratics come from the same control-point pair around
				// the middle point.
				yield return GetEndBezierSegment(points[0], points[1], points[2], true);
				yield return GetEndBezierSegment(points[0], points[1], points[2], false);
			}
			else
			{
				// The first quadratic runs from p0 to p1, the cubic run covers p1 to p[n-2], and
				// the last quadratic ends at p[n-1].
				yield return GetEndBezierSegment(points[0], points[1], points[2], true);
				yield return GetPolyBezierSegment();
				yield return GetEndBezierSegment(points[points.Count - 3], points[points.Count - 2], points[points.Count - 1], false);
			}
		}

		private PolyBezierSegment GetPolyBezierSegment()
		{
			PolyBezierSegment polyBezierSegment = new PolyBezierSegment();
			// The continue and break limit i to the range 1 through Count-3. Each pass adds one
			// cubic from points[i] to points[i+1]. With four points, only i=1 runs, giving a
			// single cubic from p1 to p2.
			for (int i = 0; i <= points.Count - 2; i++)
			{
				if (i == 0)
				{
					continue;
				}
				if (i == points.Count - 2)
					break;
				Point previous, last;
				var current = points[i];
				var next = points[i + 1];
				if (i == 0)
				{
					previous = current + (current - next);
				}
				else
				{
					previous = points[i - 1];
				}
				if (i == points.Count - 2)
				{
					last = next + (next - current);

				}
				else
					last = points[i + 2];

				Point one, two, three;
				// The first control point is the outgoing one at points[i] (from i-1, i, i+1). The
				// second is the incoming one at points[i+1] (from i, i+1, i+2). The other outputs
				// are discarded.
				GetControlPoints(previous, current, next, out three, out one);
				GetControlPoints(current, next, last, out two, out three);
				polyBezierSegment.Points.Add(one);
				polyBezierSegment.Points.Add(two);
				polyBezierSegment.Points.Add(next);
			}

			return polyBezierSegment;
		}

		static QuadraticBezierSegment GetEndBezierSegment(Point a, Point b, Point c, bool first)
		{
			Point BC1, BC2;

			GetControlPoints(a, b, c, out BC1, out BC2);
			if (first)
				return new QuadraticBezierSegment(BC1, b, true);
			else
				return new QuadraticBezierSegment(BC2, c, true);
		}

		/// <summary>
		/// Both outputs lie on a line through b. For a=(0,0), b=(1,1), c=(2,0), the midpoints are
		/// (0.5,0.5) and (1.5,0.5) and the ratio is 0.5. The result is before=(0.5,1) and
		/// after=(1.5,1), a horizontal tangent at b.
		/// </summary>
		private static void GetControlPoints(Point a, Point b, Point c, out Point before, out Point after)
		{
			var ABvect = b - a;
			var BCvect = c - b;

			var mAB = a + (ABvect / 2);
			var mBC = b + (BCvect / 2);

			// The weight is |AB|/(|AB|+|BC|), so a longer AB pushes the point toward mBC. If all
			// three points coincide, this is 0/0 and gives NaN.
			var nABvect = ABvect.Length / (ABvect.Length + BCvect.Length);

			var mMAvect = mAB + (mBC - mAB) * nABvect;

			// Shifting both midpoints by b minus the weighted point moves the tangent line so it
			// passes through b.
			before = mAB + (b - mMAvect);
			after = mBC + (b - mMAvect);

		}
		
		internal PathSegment GetSegment()
		{
			// Unlike GetSegments, this gives only the interior cubic run when there are more than
			// two points, with no end quadratics.
			return points.Count > 2 ? GetPolyBezierSegment() : new PolyLineSegment(points, true);
		}
	}
}
