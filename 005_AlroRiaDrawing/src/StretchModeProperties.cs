/*
 * Reads and writes a stretch element with an optional fill rectangle. It applies the element to a
 * WPF image brush as stretch-to-fill, plus a viewport when a rectangle is given.
 */
using System.Windows;
using System.Windows.Media;
using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The picture is stretched ("stretch") over the fill rectangle, the whole shape when there is
	/// none.
	/// </summary>
	public class StretchModeProperties : FillModeProperties
	{
		GeometryRelativeRectangle fillRect;

		public GeometryRelativeRectangle FillRectangle {
			get { return fillRect; }
			set { fillRect = value; }
		}

		public override void Apply (ImageBrush brush)
		{
			brush.Stretch = Stretch.Fill;
			if (FillRectangle != null) {
				var r = FillRectangle;
				// The insets are in thousandths of a percent from each edge. For example, left
				// 10000 and right 20000 give an x of 0.1 and a width of 0.7. A width or height
				// below zero is clamped to 0.
				brush.Viewport = new Rect (r.Left / 100000.0, r.Top / 100000.0,
					System.Math.Max (0, 1 - (r.Left + r.Right) / 100000.0), System.Math.Max (0, 1 - (r.Top + r.Bottom) / 100000.0));
			}
		}

		internal override void ReadXmlCore (ReadContext context)
		{
			using (var child = context.Read ("stretch"))
				FillRectangle = child.ReadOptionalElementAs<GeometryRelativeRectangle> ("fillRect");
		}

		internal override void WriteXmlCore (WriteContext context)
		{
			using (var child = context.Write ("stretch"))
				child.WriteOptionalElementAs (FillRectangle, "fillRect");
		}
	}
}
